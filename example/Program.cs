// Example host program: does the point-of-sale program's part. It opens the local database, shows
// the member search dialog and prints what the dialog hands back.
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ClassLibRalteVia;

namespace Example
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string szConnection = (args.Length > 0) ? args[0] : "Server=127.0.0.1;Port=3316;Database=ralteviapos;Uid=root;Pwd=;SslMode=Disabled";
            using (MySqlConnection conn = new MySqlConnection(szConnection))
            {
                conn.Open();
                FormSearchMemberRalteVia form = new FormSearchMemberRalteVia(conn);
                Console.WriteLine("DialogResult: " + form.ShowDialog());
                if (form.xOutMemberInfo != null)
                    Console.WriteLine("Member: " + form.xOutMemberInfo.szMemberCode + " " + form.xOutMemberInfo.szMemberName
                        + ", privileges: " + form.xOutListPrivilege.Length);
            }
        }
    }
}
