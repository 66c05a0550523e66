// Stand-in for the company's client library Obdalin.ClientLibrary (not to be had): the request and
// reply that MT30BClient hands the application server, and how a failed reply is shown.
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using Obdalin.Framework;

namespace Obdalin.ClientLibrary
{
    /// <summary>A request or a reply: named values, and the error text of a failed reply.</summary>
    public class ParamList : Dictionary<string, object>
    {
        public string ErrorText { get; set; }
        public void AddValueList(string valueList) => this["ValueList"] = valueList;
        public void AddLoadMethod(TagDBMoveMethod method) => this["LoadMethod"] = method;
        public void AddSqlWhere(string sqlWhere) => this["SqlWhere"] = sqlWhere;
        public void AddGuid(string guid) => this["guid"] = guid;
        public void AddMainKey(string mainKey) => this["MainKey"] = mainKey;
    }

    public class UserInfo
    {
        /// <summary>The application server's address, from the setting HttpString.</summary>
        public string HttpString => ConfigurationManager.AppSettings["HttpString"];
    }

    public static class ClientParam
    {
        public static ParamList SendParam;
        public static ParamList GetParam;
        public static UserInfo UserInfo { get; } = new UserInfo();
        public static bool IsSuccess => GetParam != null && GetParam.ErrorText == null;

        public static void InitilizeParam()
        {
            SendParam = new ParamList();
            GetParam = new ParamList();
        }
    }

    public static class Clientlib
    {
        public static void ErrorShow(ParamList reply) => MessageBox.Show(reply.ErrorText);
    }
}
