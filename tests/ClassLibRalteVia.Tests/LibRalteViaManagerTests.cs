/*
 * Runs each of the six Lib_RalteViaManager calls against the running service and database. The
 * helpers open a fresh connection for each call, wrap GetMemberInfo and GetInvoiceDetail so that a
 * false result fails the test with the returned message, and parse the invoice JSON. The tests
 * that change data read a value, make one call, read again and compare the difference instead of a
 * fixed value. The last test checks that each kind of rejection returns false along with the
 * service's message.
 */
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using Xunit;

// The calls share the running service stand-in and database, so the tests run one at a time.
[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace ClassLibRalteVia.Tests
{
    /// <summary>
    /// The six Lib_RalteViaManager calls, as a host program makes them, against the service
    /// stand-in and the MariaDB that run.sh starts.
    /// </summary>
    public class LibRalteViaManagerTests
    {
        public const string szConnection = "Server=127.0.0.1;Port=3316;Database=ralteviapos;Uid=root;Pwd=;SslMode=Disabled";

        /// <summary>
        /// The caller owns the open connection and disposes it; every use in these tests wraps it
        /// in using.
        /// </summary>
        public static MySqlConnection OpenConnection()
        {
            MySqlConnection conn = new MySqlConnection(szConnection);
            conn.Open();
            return conn;
        }

        public static object QueryValue(MySqlConnection conn, string szSQL, int iID)
        {
            MySqlCommand cmd = new MySqlCommand(szSQL, conn);
            cmd.Parameters.AddWithValue("@ID", iID);
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// The library is given its own short-lived connection for the call, and the member rows it
        /// writes are read back on a separate connection.
        /// </summary>
        static clsMemberRalteVia GetMember(string szMemberCode, ref clsPrivilege[] xPrivileges)
        {
            clsMemberRalteVia xMember = null;
            string szResult = null;
            using (MySqlConnection conn = OpenConnection())
                Assert.True(Lib_RalteViaManager.GetMemberInfo(conn, szMemberCode, ref xMember, ref xPrivileges, ref szResult), szResult);
            return xMember;
        }

        /// <summary>
        /// Both outputs arrive as JSON strings, a header object and an item array, which are parsed
        /// here so that fields can be compared as decimals.
        /// </summary>
        static JObject GetInvoice(string szInvoiceNo, ref JArray xItems)
        {
            string szInvoiceInfo = null, szItemInfo = null, szResult = null;
            Assert.True(Lib_RalteViaManager.GetInvoiceDetail(szInvoiceNo, ref szInvoiceInfo, ref szItemInfo, ref szResult), szResult);
            xItems = JArray.Parse(szItemInfo);
            return JObject.Parse(szInvoiceInfo);
        }

        [Fact]
        public void GetMemberInfoReturnsTheMemberAndWritesItOnceToTheDatabase()
        {
            clsPrivilege[] xPrivileges = null;
            clsMemberRalteVia xMember = GetMember("M0002", ref xPrivileges);
            Assert.Equal("Kanya O'Neil", xMember.szMemberName);
            Assert.Equal(102, xMember.iMemberID);
            Assert.Equal("PV-01", Assert.Single(xPrivileges).szPrivilegeID);

            // M0001 shares the group, and M0002 again must update its rows, not add new ones.
            GetMember("M0001", ref xPrivileges);
            GetMember("M0002", ref xPrivileges);
            using (MySqlConnection conn = OpenConnection())
            {
                Assert.Equal("Kanya O'Neil", QueryValue(conn, "SELECT MemberFirstName FROM Members WHERE MemberID=@ID", 102));
                Assert.Equal("M0002", QueryValue(conn, "SELECT MemberCode FROM Members WHERE MemberID=@ID", 102));
                Assert.Equal("089-111-2222", QueryValue(conn, "SELECT MemberMobile FROM Members WHERE MemberID=@ID", 102));
                Assert.Equal("kanya@example.com", QueryValue(conn, "SELECT MemberEmail FROM Members WHERE MemberID=@ID", 102));
                Assert.Equal(10, QueryValue(conn, "SELECT MemberGroupID FROM Members WHERE MemberID=@ID", 102));
                Assert.Equal("Gold", QueryValue(conn, "SELECT MemberGroupName FROM MemberGroup WHERE MemberGroupID=@ID", 10));
                // The MySQL driver returns COUNT(*) as a long, hence 1L; a count of one after
                // three fetches shows that a repeated fetch updates the row rather than adding
                // one.
                Assert.Equal(1L, QueryValue(conn, "SELECT COUNT(*) FROM Members WHERE MemberID=@ID", 102));
                Assert.Equal(1L, QueryValue(conn, "SELECT COUNT(*) FROM MemberGroup WHERE MemberGroupID=@ID", 10));

                // Rows flagged as deleted locally are restored and updated, not inserted again.
                QueryValue(conn, "UPDATE MemberGroup SET Deleted=1, MemberGroupName='Old' WHERE MemberGroupID=@ID", 10);
                QueryValue(conn, "UPDATE Members SET Deleted=1, MemberFirstName='Old' WHERE MemberID=@ID", 102);
                // The rows were just set to Deleted=1 with the name 'Old'. The Deleted=0 filters
                // below pass only if this fetch cleared the flag and rewrote the names.
                GetMember("M0002", ref xPrivileges);
                Assert.Equal("Gold", QueryValue(conn, "SELECT MemberGroupName FROM MemberGroup WHERE Deleted=0 AND MemberGroupID=@ID", 10));
                Assert.Equal("Kanya O'Neil", QueryValue(conn, "SELECT MemberFirstName FROM Members WHERE Deleted=0 AND MemberID=@ID", 102));
            }
        }

        [Fact]
        public void GetInvoiceDetailReturnsTheHeaderAndItems()
        {
            JArray xItems = null;
            JObject xInvoice = GetInvoice("INV-2026-0002", ref xItems);
            Assert.Equal("INV-2026-0002", (string)xInvoice["szInvoiceNo"]);
            Assert.Equal(450m, (decimal)xInvoice["fTotalAmount"]);
            Assert.Equal("SV-010", (string)Assert.Single(xItems)["szItemCode"]);
        }

        [Fact]
        public void GetPurchaseInvoiceAddsThePaymentToTheInvoice()
        {
            JArray xItems = null;
            // The amount paid is read first because the service keeps the sum in memory; the
            // expected value is the earlier total plus 100.25, not a fixed number.
            decimal fPaid = (decimal)GetInvoice("INV-2026-0001", ref xItems)["fPaidAmount"];
            string szResult = null;
            Assert.True(Lib_RalteViaManager.GetPurchaseInvoice("INV-2026-0001", 100.25m, ref szResult), szResult);
            Assert.Equal(fPaid + 100.25m, (decimal)GetInvoice("INV-2026-0001", ref xItems)["fPaidAmount"]);
        }

        [Fact]
        public void UsePrivilegeDiscountUsesOneTimeOfThePrivilege()
        {
            clsPrivilege[] xPrivileges = null;
            GetMember("M0001", ref xPrivileges);
            // The assert below expects the first listed privilege to go up by one, so this relies
            // on that privilege being the one the discount consumes.
            decimal fUsed = xPrivileges[0].fPrivilegeUsed;
            string szResult = null;
            Assert.True(Lib_RalteViaManager.UsePrivilegeDiscount("M0001", "QR-7F3A-M0001", "Car wash", "R-1", "Test", ref szResult), szResult);
            GetMember("M0001", ref xPrivileges);
            Assert.Equal(fUsed + 1, xPrivileges[0].fPrivilegeUsed);
        }

        [Fact]
        public void UseRedeemPointTakesThePointsOff()
        {
            clsPrivilege[] xPrivileges = null;
            decimal fPoint = GetMember("M0001", ref xPrivileges).fMemberTotalPoint;
            string szResult = null;
            // The points to redeem are passed as the string "50"; the expected total is the
            // earlier one minus 50.
            Assert.True(Lib_RalteViaManager.UseRedeemPoint("M0001", "QR-7F3A-M0001", "50", "Discount", "R-2", "Test", ref szResult), szResult);
            Assert.Equal(fPoint - 50, GetMember("M0001", ref xPrivileges).fMemberTotalPoint);
        }

        [Fact]
        public void UseRewardPointAddsPointsForTheAmount()
        {
            clsPrivilege[] xPrivileges = null;
            decimal fPoint = GetMember("M0001", ref xPrivileges).fMemberTotalPoint;
            string szResult = null;
            // The expected gain of 120 for "120.75" follows the service's rule of one point for
            // each whole unit; the 0.75 is dropped.
            Assert.True(Lib_RalteViaManager.UseRewardPoint("M0001", "QR-7F3A-M0001", "120.75", "Service", "R-3", "Test", ref szResult), szResult);
            Assert.Equal(fPoint + 120, GetMember("M0001", ref xPrivileges).fMemberTotalPoint);
        }

        [Fact]
        public void RejectionsGiveFalseWithTheServiceMessage()
        {
            clsMemberRalteVia xMember = null;
            clsPrivilege[] xPrivileges = null;
            string szInvoiceInfo = null, szItemInfo = null, szResult = null;
            using (MySqlConnection conn = OpenConnection())
                Assert.False(Lib_RalteViaManager.GetMemberInfo(conn, "NO-SUCH", ref xMember, ref xPrivileges, ref szResult));
            Assert.Equal("Member code NO-SUCH is not found.", szResult);
            // On rejection the ref member is left null rather than filled with a partial record.
            Assert.Null(xMember);

            Assert.False(Lib_RalteViaManager.GetInvoiceDetail("INV-NONE", ref szInvoiceInfo, ref szItemInfo, ref szResult));
            Assert.Equal("Invoice INV-NONE is not found.", szResult);
            Assert.False(Lib_RalteViaManager.GetPurchaseInvoice("INV-NONE", 10m, ref szResult));
            Assert.Equal("Invoice INV-NONE is not found.", szResult);

            // 40.01 is just over the 40 points that M0003 holds (the dialog test shows them as
            // 40.00), so the redeem is refused.
            Assert.False(Lib_RalteViaManager.UseRedeemPoint("M0003", "QR-5B0E-M0003", "40.01", "Discount", "R-4", "Test", ref szResult));
            Assert.Equal("The member has only 40 points.", szResult);
            // M0003 is paired with M0001's QR code, so the member check fails before the amount is
            // read.
            Assert.False(Lib_RalteViaManager.UseRewardPoint("M0003", "QR-7F3A-M0001", "10", "Service", "R-5", "Test", ref szResult));
            Assert.Equal("Member code and account QR code do not match.", szResult);
        }
    }
}
