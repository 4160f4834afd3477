/*
 * Builds SQL text and copies a member record from the web service into the local MySQL tables. The
 * date helpers wrap values in ODBC escape syntax, `{ ts '...' }` or `{ d '...' }`, which the
 * update statements embed directly. UpdateDbMemberInfo writes the group row first and then the
 * member row. Each write first selects by ID, then runs either an UPDATE or an INSERT through
 * CDBUtil on the caller's connection.
 */
using System;
using System.Collections.Generic;

using System.Data;
using MySql.Data.MySqlClient;
using System.Globalization;
using AMS.Profile;

namespace ClassLibRalteVia
{
    class ClassLib
    {
        /// <summary>
        /// The HH pattern gives a 24-hour clock, so a time of 3 PM is written as 15.
        /// </summary>
        public static string szFmtDateTime = "yyyy-MM-dd HH:mm:ss";
        public static string szFmtDate = "yyyy-MM-dd";

        /// <summary>
        /// InvariantCulture keeps the digits, separators and calendar fixed whatever the machine's
        /// locale is, so the literal parses the same on every server.
        /// </summary>
        public static string FormatDateTime(DateTime dt)
        { return "{ ts '" + dt.ToString(szFmtDateTime, CultureInfo.InvariantCulture) + "' }"; }
        public static string FormatDate(DateTime dt)
        { return "{ d '" + dt.ToString(szFmtDate, CultureInfo.InvariantCulture) + "' }"; }

        /// <summary>
        /// These overloads insert the text exactly as given, without formatting or escaping, so the
        /// caller must already supply it in the szFmtDateTime or szFmtDate form.
        /// </summary>
        public static string FormatDateTime(string szDateTime)
        { return "{ ts '" + szDateTime + "' }"; }
        public static string FormatDate(string szDate)
        { return "{ d '" + szDate + "' }"; }

        /// <summary>
        /// Each call creates a new profile and reads the file again from the application's base
        /// directory. The empty string passed as the last argument is the fallback value when the
        /// entry is missing.
        /// </summary>
        public static string GetUrlWebService()
        {
            Profile profile = new Xml();
            profile.Name = AppDomain.CurrentDomain.BaseDirectory + "RalteViaManager.xml";
            return profile.GetValue("WebService", "WebServiceUrl", "");
        }

        /// <summary>
        /// The group row is written before the member row that refers to it through MemberGroupID.
        /// The method always returns 0. An exception raised here passes to the caller, and
        /// GetMemberInfo catches it.
        /// </summary>
        public static int UpdateDbMemberInfo(MySqlConnection conn, clsMemberRalteVia xMemberInfo)
        {
            UpdateMemberGroup(conn, xMemberInfo);
            UpdateMemberData(conn, xMemberInfo);
            return 0;
        }

        /// <summary>
        /// The group name stored here comes from the member's szMemberType field.
        /// </summary>
        private static void UpdateMemberGroup(MySqlConnection conn, clsMemberRalteVia xMemberInfo)
        {
            POSMySQL.POSControl.CDBUtil db = new POSMySQL.POSControl.CDBUtil();

            // A row flagged as deleted is found too, and the UPDATE restores it.
            string szSQL = "SELECT * FROM MemberGroup WHERE MemberGroupID={0}";
            string szQuery = string.Format(szSQL, xMemberInfo.iMemberGroupID);
            DataTable dt = db.List(szQuery, conn);

            if (dt.Rows.Count > 0)
                szSQL = "UPDATE MemberGroup SET MemberGroupName='{1}', Deleted=0 WHERE MemberGroupID={0}";
            else
                szSQL = "INSERT INTO MemberGroup (MemberGroupID, MemberGroupName) VALUES ({0}, '{1}')";

            // Both templates use {0} for the ID and {1} for the name, so this single Format call
            // serves either branch.
            szQuery = string.Format(szSQL, 
                xMemberInfo.iMemberGroupID,
                MySqlHelper.EscapeString(xMemberInfo.szMemberType)
                );

            db.sqlExecute(szQuery, conn);
        }

        /// <summary>
        /// Upserts one Members row keyed by MemberID, using the same select-then-write pattern as
        /// UpdateMemberGroup.
        /// </summary>
        private static void UpdateMemberData(MySqlConnection conn, clsMemberRalteVia xMember)
        {
            POSMySQL.POSControl.CDBUtil db = new POSMySQL.POSControl.CDBUtil();

            string szSQL = "SELECT * FROM Members WHERE MemberID={0}";
            string szQuery = string.Format(szSQL, xMember.iMemberID);
            DataTable dt = db.List(szQuery, conn);

            // The UPDATE and INSERT templates share the placeholder numbering {0} to {11}, so the
            // one argument list below fills either of them.
            if (dt.Rows.Count > 0)
                szSQL = "UPDATE Members SET MemberGroupID={1}, MemberCode='{2}', MemberFirstName='{3}', MemberProvince={4}, MemberTelephone='{5}', MemberMobile='{6}', MemberEmail='{7}', InputDate={8}, InputBy={9}, UpdateDate={10}, UpdateBy={11}, Deleted=0 WHERE MemberID={0}";
            else
                szSQL = "INSERT INTO Members (MemberID, MemberGroupID, MemberCode, MemberFirstName, MemberProvince, MemberTelephone, MemberMobile, MemberEmail, InputDate, InputBy, UpdateDate, UpdateBy) VALUES ({0}, {1}, '{2}', '{3}', {4}, '{5}', '{6}', '{7}', {8}, {9}, {10}, {11})";

            // Both MemberTelephone and MemberMobile get szMemberPhone. The province is fixed at
            // 37, and InputBy and UpdateBy are 1. On update, InputDate is also reset to the
            // current time, and a row flagged as deleted is restored.
            szQuery = string.Format(szSQL, 
                xMember.iMemberID, 
                xMember.iMemberGroupID,
                MySqlHelper.EscapeString(xMember.szMemberCode), 
                MySqlHelper.EscapeString(xMember.szMemberName),
                37,
                MySqlHelper.EscapeString(xMember.szMemberPhone),
                MySqlHelper.EscapeString(xMember.szMemberPhone),
                MySqlHelper.EscapeString(xMember.szMemberEmail),
                ClassLib.FormatDateTime(DateTime.Now), 1, 
                ClassLib.FormatDateTime(DateTime.Now), 1
                );

            db.sqlExecute(szQuery, conn);
        }
    }
}
