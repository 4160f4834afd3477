/*
 * One privilege entry. GetMemberInfo returns an array of these, parsed from the reply's
 * szExtraString.
 */
using System;

namespace ClassLibRalteVia
{
    public class clsPrivilege
    {
        public string szPrivilegeID;
        public string szPrivilegeName;
        public decimal fPrivilegeTime;
        public decimal fPrivilegeUsed;
        public DateTime dtPrivilegeExpireDate;
        public string szPrivilegeRemark;
    }
}
