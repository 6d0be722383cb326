namespace ASP {
    // The application class; Global.asax inherits it.
    public class GlobalParam : System.Web.HttpApplication {
    }
}
