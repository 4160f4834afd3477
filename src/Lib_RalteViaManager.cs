/*
 * Calls the loyalty web service over SOAP for member lookup, invoice queries and point or
 * privilege use. Every method creates a new proxy and points it at the URL from
 * ClassLib.GetUrlWebService. It then calls one operation and parses the JSON reply into
 * WS_ResultInfo. An iResultID of 0 means success. Any other value copies szResultData into
 * szResult and returns false. Any exception is caught, its text is stored in szResult, and false
 * is returned. Of these methods, only GetMemberInfo writes to the database.
 */
using System;

using MySql.Data.MySqlClient;

using ClassLibRalteVia.WS_RalteVia;

namespace ClassLibRalteVia 
{
    public class Lib_RalteViaManager
    {
        /// <summary>
        /// On success, szResultData holds the member JSON and szExtraString holds the privilege
        /// array JSON. The member is then upserted locally. The ref outputs are assigned before the
        /// database write. If that write throws, the caller receives false and the exception text,
        /// but the parsed member and privileges stay assigned. On success, szResult is left
        /// unchanged.
        /// </summary>
        public static bool GetMemberInfo(MySqlConnection conn, string szMemberCode, ref clsMemberRalteVia xOutMemberInfo, ref clsPrivilege[] xOutListPrivilege, ref string szResult)
        {
            try
            {
                WebService_RalteVia ws = new WebService_RalteVia();
                // GetUrlWebService reads the URL from RalteViaManager.xml, which replaces the
                // proxy's built-in default address.
                ws.Url = ClassLib.GetUrlWebService();

                string szJsonResult = ws.WS_GetMemberInfo(szMemberCode);
                WS_ResultInfo xResult = Newtonsoft.Json.JsonConvert.DeserializeObject<WS_ResultInfo>(szJsonResult);
                // Only 0 counts as success. Any other result code, including a negative one, takes
                // the failure branch.
                if (xResult.iResultID == 0)
                {
                    // Update member info to database
                    xOutMemberInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<clsMemberRalteVia>(xResult.szResultData);
                    xOutListPrivilege = Newtonsoft.Json.JsonConvert.DeserializeObject<clsPrivilege[]>(xResult.szExtraString);
                    // The return value of UpdateDbMemberInfo is ignored because it is always 0.
                    // Failures surface only as exceptions, which the catch below handles.
                    ClassLib.UpdateDbMemberInfo(conn, xOutMemberInfo);
                    return true;
                }
                else { szResult = xResult.szResultData; return false; }
            }
            catch (Exception xException)
            {
                // Exception.ToString includes the exception type, its message and the stack trace,
                // so szResult can be long.
                szResult = xException.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the two payload strings as raw JSON without parsing them. szResultData goes to
        /// szInvoiceInfo and szExtraString goes to szItemInfo.
        /// </summary>
        public static bool GetInvoiceDetail(string szInvoiceNo, 
            ref string szInvoiceInfo, ref string szItemInfo, ref string szResult)
        {
            try
            {
                WebService_RalteVia ws = new WebService_RalteVia();
                ws.Url = ClassLib.GetUrlWebService();

                string szJsonResult = ws.WS_InvoiceDetail(szInvoiceNo);
                WS_ResultInfo xResult = Newtonsoft.Json.JsonConvert.DeserializeObject<WS_ResultInfo>(szJsonResult);
                if (xResult.iResultID == 0)
                {
                    szInvoiceInfo = xResult.szResultData;
                    szItemInfo = xResult.szExtraString;
                    return true;
                }
                else { szResult = xResult.szResultData; return false; }
            }
            catch (Exception xException)
            {
                szResult = xException.ToString();
                return false;
            }
        }

        /// <summary>
        /// A success reply carries no data here. Only the result code is checked, and szResult
        /// stays unchanged.
        /// </summary>
        public static bool GetPurchaseInvoice(string szInvoiceNo, decimal fAmount, ref string szResult)
        {
            try
            {
                WebService_RalteVia ws = new WebService_RalteVia();
                ws.Url = ClassLib.GetUrlWebService();

                string szJsonResult = ws.WS_PurchaseInvoice(szInvoiceNo, fAmount);
                WS_ResultInfo xResult = Newtonsoft.Json.JsonConvert.DeserializeObject<WS_ResultInfo>(szJsonResult);
                if (xResult.iResultID == 0)
                {
                    return true;
                }
                else { szResult = xResult.szResultData; return false; }
            }
            catch (Exception xException)
            {
                szResult = xException.ToString();
                return false;
            }
        }

        /// <summary>
        /// The arguments pass straight to the service with no checks. The outcome depends only on
        /// iResultID.
        /// </summary>
        public static bool UsePrivilegeDiscount(
            string szMemberCode, string szAccountQrCode,
            string szServiceDescription, string szRefNo, string szRefDescription,
            ref string szResult)
        {
            try
            {
                WebService_RalteVia ws = new WebService_RalteVia();
                ws.Url = ClassLib.GetUrlWebService();

                string szJsonResult = ws.WS_UsePrivilegeDiscount(szMemberCode, szAccountQrCode, szServiceDescription, szRefNo, szRefDescription);
                WS_ResultInfo xResult = Newtonsoft.Json.JsonConvert.DeserializeObject<WS_ResultInfo>(szJsonResult);
                if (xResult.iResultID == 0)
                {
                    return true;
                }
                else { szResult = xResult.szResultData; return false; }
            }
            catch (Exception xException)
            {
                szResult = xException.ToString();
                return false;
            }
        }

        /// <summary>
        /// szPointUse is sent as a string, so no numeric parsing or range check happens on this
        /// side.
        /// </summary>
        public static bool UseRedeemPoint(
            string szMemberCode, string szAccountQrCode, string szPointUse,
            string szServiceDescription, string szRefNo, string szRefDescription, 
            ref string szResult)
        {
            try
            {
                WebService_RalteVia ws = new WebService_RalteVia();
                ws.Url = ClassLib.GetUrlWebService();

                string szJsonResult = ws.WS_RedeemPoint(szMemberCode, szAccountQrCode, szPointUse, szServiceDescription, szRefNo, szRefDescription);
                WS_ResultInfo xResult = Newtonsoft.Json.JsonConvert.DeserializeObject<WS_ResultInfo>(szJsonResult);
                if (xResult.iResultID == 0)
                {
                    return true;
                }
                else { szResult = xResult.szResultData; return false; }
            }
            catch (Exception xException)
            {
                szResult = xException.ToString();
                return false;
            }
        }

        /// <summary>
        /// szAmount is passed as a string, unlike the decimal amount in GetPurchaseInvoice, and is
        /// not validated here.
        /// </summary>
        public static bool UseRewardPoint(string szMemberCode, string szAccountQrCode, string szAmount,
            string szServiceDescription, string szRefNo, string szRefDescription, ref string szResult)
        {
            try
            {
                WebService_RalteVia ws = new WebService_RalteVia();
                ws.Url = ClassLib.GetUrlWebService();

                string szJsonResult = ws.WS_RewardPoint(szMemberCode, szAccountQrCode, szAmount, szServiceDescription, szRefNo, szRefDescription);
                WS_ResultInfo xResult = Newtonsoft.Json.JsonConvert.DeserializeObject<WS_ResultInfo>(szJsonResult);
                if (xResult.iResultID == 0)
                {
                    return true;
                }
                else { szResult = xResult.szResultData; return false; }
            }
            catch (Exception xException)
            {
                szResult = xException.ToString();
                return false;
            }
        }
    }
}
