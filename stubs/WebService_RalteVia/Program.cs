// Stand-in for the membership web service, which cannot be had here. It serves SOAP 1.1
// document/literal over HttpListener on the loopback URL given as its argument, and answers the
// six operations that ClassLibRalteVia calls, each with a WS_ResultInfo JSON string computed from
// the members, privileges and invoices in data.json beside it. Changes are kept in memory while it
// runs. Its own rule for WS_RewardPoint: one point for each whole unit of the amount.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Formatting = Newtonsoft.Json.Formatting;

namespace WebService_RalteVia
{
    class Program
    {
        const string szNamespace = "http://tempuri.org/";
        static JObject xData;

        static void Main(string[] args)
        {
            string szUrl = (args.Length > 0) ? args[0] : "http://127.0.0.1:8731/WebService_RalteVia/WS_RalteVia.asmx";
            xData = JsonConvert.DeserializeObject<JObject>(
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")),
                new JsonSerializerSettings { FloatParseHandling = FloatParseHandling.Decimal });

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(szUrl.Substring(0, szUrl.LastIndexOf('/') + 1));
            listener.Start();
            Console.WriteLine("WebService_RalteVia stand-in on " + szUrl);

            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string szReply;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(ctx.Request.InputStream);
                    XmlElement xOp = (XmlElement)doc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
                    string szResult = Answer(xOp.LocalName, szName => (xOp[szName, szNamespace] == null) ? null : xOp[szName, szNamespace].InnerText);
                    szReply = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                        + "<" + xOp.LocalName + "Response xmlns=\"" + szNamespace + "\"><" + xOp.LocalName + "Result>" + SecurityElement.Escape(szResult)
                        + "</" + xOp.LocalName + "Result></" + xOp.LocalName + "Response></soap:Body></soap:Envelope>";
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                }
                catch (Exception xException)
                {
                    ctx.Response.StatusCode = 500;
                    szReply = xException.Message;
                }
                byte[] data = Encoding.UTF8.GetBytes(szReply);
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            }
        }

        static string Result(int iResultID, string szResultData, string szExtraString = null)
        {
            return JsonConvert.SerializeObject(new { szRequestID = Guid.NewGuid().ToString(), iResultID, szResultData, iExtraInteger = 0, szExtraString });
        }

        static JToken Find(string szList, string szRecord, string szKey, string szValue)
        {
            return xData[szList].FirstOrDefault(x => (string)x[szRecord][szKey] == szValue);
        }

        static string Answer(string szOp, Func<string, string> Param)
        {
            if (szOp == "WS_GetMemberInfo")
            {
                JToken xAccount = Find("Members", "Member", "szMemberCode", Param("szMemberCode"));
                if (xAccount == null) return Result(1, "Member code " + Param("szMemberCode") + " is not found.");
                return Result(0, xAccount["Member"].ToString(Formatting.None), xAccount["Privileges"].ToString(Formatting.None));
            }
            if (szOp == "WS_InvoiceDetail" || szOp == "WS_PurchaseInvoice")
            {
                JToken xInvoice = Find("Invoices", "Invoice", "szInvoiceNo", Param("szInvoiceNo"));
                if (xInvoice == null) return Result(1, "Invoice " + Param("szInvoiceNo") + " is not found.");
                if (szOp == "WS_InvoiceDetail")
                    return Result(0, xInvoice["Invoice"].ToString(Formatting.None), xInvoice["Items"].ToString(Formatting.None));
                xInvoice["Invoice"]["fPaidAmount"] = (decimal)xInvoice["Invoice"]["fPaidAmount"] + XmlConvert.ToDecimal(Param("fAmount"));
                return Result(0, "");
            }

            JToken xMember = Find("Members", "Member", "szMemberCode", Param("szMemberCode"));
            if (xMember == null || (string)xMember["szAccountQrCode"] != Param("szAccountQrCode"))
                return Result(2, "Member code and account QR code do not match.");

            if (szOp == "WS_UsePrivilegeDiscount")
            {
                JToken xPrivilege = xMember["Privileges"].FirstOrDefault(x => (decimal)x["fPrivilegeUsed"] < (decimal)x["fPrivilegeTime"]);
                if (xPrivilege == null) return Result(3, "No privilege has time left.");
                xPrivilege["fPrivilegeUsed"] = (decimal)xPrivilege["fPrivilegeUsed"] + 1;
                return Result(0, (string)xPrivilege["szPrivilegeID"]);
            }

            decimal fValue;
            if (!decimal.TryParse(Param(szOp == "WS_RedeemPoint" ? "szPointUse" : "szAmount"), NumberStyles.Number, CultureInfo.InvariantCulture, out fValue))
                return Result(4, "The value is not a number.");
            JToken xTotal = xMember["Member"]["fMemberTotalPoint"];
            if (szOp == "WS_RedeemPoint")
            {
                if (fValue > (decimal)xTotal) return Result(5, "The member has only " + xTotal + " points.");
                xMember["Member"]["fMemberTotalPoint"] = (decimal)xTotal - fValue;
            }
            else if (szOp == "WS_RewardPoint")
                xMember["Member"]["fMemberTotalPoint"] = (decimal)xTotal + Math.Floor(fValue);
            else
                return Result(9, "Unknown operation " + szOp + ".");
            return Result(0, xMember["Member"]["fMemberTotalPoint"].ToString());
        }
    }
}
