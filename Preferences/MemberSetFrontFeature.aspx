<%@ Page Language="C#" AutoEventWireup="false" Inherits="Preferences_MemberSetFrontFeature" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Set Member Feature at Front</title>
</head>
<body>
<form id="mainForm" runat="server">
    <div id="dvAccessDenied" runat="server"></div>
    <div id="showContent" runat="server">
        <h3><asp:Label ID="lblHeader" runat="server" /></h3>
        <div id="dvUpdateText" runat="server"></div>
        <div id="dvErrorMsg" runat="server"></div>
        <table>
            <tr>
                <th id="Th1" runat="server"><asp:Label ID="lblFeautreName" runat="server" /></th>
                <th id="Th2" runat="server"><asp:Label ID="lblValue" runat="server" /></th>
            </tr>
            <tr>
                <td><asp:Label ID="lblAddNewActivateMember" runat="server" /></td>
                <td>
                    <asp:RadioButton ID="optAddNewMember" runat="server" GroupName="AddNewOrActivate" AutoPostBack="true" />
                    <asp:Button ID="cmdNewMemberExpireSetting" runat="server" /><br />
                    <asp:RadioButton ID="optActivateMember" runat="server" GroupName="AddNewOrActivate" AutoPostBack="true" />
                    <asp:Button ID="cmdActivateMemberExpireSetting" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblReNewMember" runat="server" /></td>
                <td>
                    <asp:RadioButton ID="optReNewYes" runat="server" GroupName="ReNew" AutoPostBack="true" />
                    <asp:RadioButton ID="optReNewNo" runat="server" GroupName="ReNew" AutoPostBack="true" />
                    <asp:Button ID="cmdReNewMemberExpireSetting" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCancelActivateMember" runat="server" /></td>
                <td>
                    <asp:RadioButton ID="optCancelActivateMemberYes" runat="server" GroupName="CancelActivate" />
                    <asp:RadioButton ID="optCancelActivateMemberNo" runat="server" GroupName="CancelActivate" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEditInfo" runat="server" /></td>
                <td>
                    <asp:RadioButton ID="optEditMemberInfoYes" runat="server" GroupName="EditMemberInfo" AutoPostBack="true" />
                    <asp:RadioButton ID="optEditMemberInfoNo" runat="server" GroupName="EditMemberInfo" AutoPostBack="true" />
                </td>
            </tr>
            <tr id="trEditExpire" runat="server">
                <td><asp:Label ID="lblEditExpireInfo" runat="server" /></td>
                <td>
                    <asp:RadioButton ID="optEditExpireYes" runat="server" GroupName="EditExpire" />
                    <asp:RadioButton ID="optEditExpireNo" runat="server" GroupName="EditExpire" />
                </td>
            </tr>
            <tr id="trRetrieveFromHQ_UDD" runat="server">
                <td><asp:Label ID="lblRetrieveUDD" runat="server" /></td>
                <td>
                    <asp:RadioButton ID="optRetrieveUDDYes" runat="server" GroupName="RetrieveUDD" />
                    <asp:RadioButton ID="optRetrieveUDDNo" runat="server" GroupName="RetrieveUDD" />
                </td>
            </tr>
            <tr id="trRetrieveFromHQ_HistoryChange" runat="server">
                <td><asp:Label ID="lblRetrieveHistoryChage" runat="server" /></td>
                <td>
                    <asp:RadioButton ID="optRetrieveHistoryChangeYes" runat="server" GroupName="RetrieveHistoryChange" />
                    <asp:RadioButton ID="optRetrieveHistoryChangeNo" runat="server" GroupName="RetrieveHistoryChange" />
                </td>
            </tr>
        </table>
        <asp:Button ID="cmdSubmit" runat="server" />
    </div>
</form>
</body>
</html>
