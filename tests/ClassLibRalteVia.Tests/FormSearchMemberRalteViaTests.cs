/*
 * Drives the member search dialog as a user would. A Shown handler types a member code, clicks
 * search, reads the name, group, point total and the one privilege row, clicks the set-member
 * button, and then closes the form so that ShowDialog returns. The asserts then check the dialog
 * result, the values shown, the member handed back, and that member 103's first name was written
 * to the local database.
 */
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace ClassLibRalteVia.Tests
{
    /// <summary>
    /// The member search dialog, shown with ShowDialog as the host program shows it (under Xvfb).
    /// </summary>
    public class FormSearchMemberRalteViaTests
    {
        [Fact]
        public void SearchFillsTheDialogAndSetMemberReturnsTheMember()
        {
            using (MySqlConnection conn = LibRalteViaManagerTests.OpenConnection())
            using (FormSearchMemberRalteVia form = new FormSearchMemberRalteVia(conn))
            {
                string szName = null, szGroup = null, szPoint = null;
                // The list view is looked up among the form's direct controls only, while the text
                // boxes below are found with a recursive Find, so they may sit inside nested
                // containers.
                ListView lvPrivilege = (ListView)form.Controls["lvPrivilege"];
                string[] aszPrivilege = null;
                // What the dialog shows is read while it is open; asserts run once it has closed.
                form.Shown += delegate
                {
                    // Close runs in finally so that a failure inside the handler still ends the
                    // modal loop; otherwise ShowDialog would never return and the test would hang.
                    try
                    {
                        form.Controls["edtMemberCode"].Text = "M0003";
                        ((Button)form.Controls["btnSearchMember"]).PerformClick();
                        szName = form.Controls.Find("txtMemberName", true)[0].Text;
                        szGroup = form.Controls.Find("txtMemberGroup", true)[0].Text;
                        szPoint = form.Controls.Find("txtTotalPoint", true)[0].Text;
                        // aszPrivilege stays null unless there is exactly one row, so zero or
                        // several rows fail the assert below; sub-items 1 and 4 are the columns
                        // compared there.
                        if (lvPrivilege.Items.Count == 1)
                            aszPrivilege = new string[] { lvPrivilege.Items[0].SubItems[1].Text, lvPrivilege.Items[0].SubItems[4].Text };
                        ((Button)form.Controls["btnSetMember"]).PerformClick();
                    }
                    finally { form.Close(); }
                };

                // Close keeps a DialogResult that is already set and only turns None into Cancel,
                // so OK here shows that btnSetMember set it.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal("สมหญิง รักดี", szName);
                Assert.Equal("Silver", szGroup);
                Assert.Equal("40.00", szPoint);
                Assert.Equal(new string[] { "PV-03", "1.00" }, aszPrivilege);
                Assert.Equal("M0003", form.xOutMemberInfo.szMemberCode);
                Assert.Equal("สมหญิง รักดี", LibRalteViaManagerTests.QueryValue(conn, "SELECT MemberFirstName FROM Members WHERE MemberID=@ID", 103));
            }
        }
    }
}
