<%-- Sign-in stand-in: the product's sign-in page is not part of this code. Login.aspx?StaffID=N signs
     staff member N in with the forms cookie, gives the session the right to this page and opens it. --%>
<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e) {
        string staffID = Request.QueryString["StaffID"] ?? "1";
        FormsAuthentication.SetAuthCookie(staffID, false);
        Session["StaffID"] = Convert.ToInt32(staffID);
        Session["Member_SetFrontFeature"] = true;
        Response.Redirect("../Preferences/MemberSetFrontFeature.aspx");
    }
</script>
