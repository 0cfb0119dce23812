/*
 * Keeps the logged-in employee in one static property shared by the whole process.
 */
namespace CommonProcessLib.Types
{
    /// <summary>
    /// ログインしている社員
    /// </summary>
    public static class LoginUserData
    {
        public static StaffData StaffData { get; set; }

        public static int getID()
        {
            // Throws NullReferenceException if StaffData has not been set at startup.
            return StaffData.Get社員().社員ID;
        }

        public static string getname()
        {
            return StaffData.Get社員().氏名;
        }
    }
}
