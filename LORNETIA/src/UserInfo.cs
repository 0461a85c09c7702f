namespace LORNETIA
{
    /// <summary>
    /// The user who logged in (fmlogin); default value keyword USERNAME and status bars read it.
    /// </summary>
    public static class UserInfo
    {
        public static string username = "";
    }
}
