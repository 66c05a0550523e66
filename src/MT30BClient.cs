/*
 * Wraps each request to the server-side AppProxy behind one shared instance, working with
 * ExchTable data, boolean outcomes and a user string. Every method follows the same sequence:
 * reset the static ClientParam, put arguments into SendParam, call the matching AppProxy method,
 * store its reply in GetParam, then check IsSuccess. On success the method returns one keyed entry
 * from the reply. On failure it passes the reply to Clientlib.ErrorShow and returns null, false or
 * "". All methods share ClientParam's send and reply state, so each request must finish before the
 * next one is built.
 */
namespace Obdalin.Forms 
{
    using System.Data;
    using System.Windows.Forms;

    using Obdalin.Framework;
    using Obdalin.ClientLibrary;
    using Obdalin.Applib.APMT30;

	// 概要: ServiceClientProxy

    public class MT30BClient
    {
        /// <summary>
        /// The constructor is private, so callers reach the class only through Instance and all of
        /// them use the same AppProxy.
        /// </summary>
        public static readonly MT30BClient Instance = new MT30BClient();

		/// <summary>
		/// This proxy is created once in the constructor and reused for every request.
		/// </summary>
		AppProxy appProxy;

		private MT30BClient()
		{
			appProxy = new AppProxy();
		}

        /// <summary>
        /// Sends a value list, a load method and a where clause, and returns the table under
        /// "DataBrow"; it returns null once the error has been shown.
        /// </summary>
        public ExchTable GetBrow(string valueList, TagDBMoveMethod LoadMethod, string SqlWhere)
        {
            ExchTable table01 = null;
            // Resetting first keeps entries from an earlier request out of this one's SendParam.
            ClientParam.InitilizeParam();
            ClientParam.SendParam.AddValueList(valueList);
            ClientParam.SendParam.AddLoadMethod(LoadMethod);
            ClientParam.SendParam.AddSqlWhere(SqlWhere);

            // GetParam must be replaced before IsSuccess is read, because the success check looks
            // at the current reply.
            ClientParam.GetParam = appProxy.GetBrow(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
                table01 = (ExchTable)ClientParam.GetParam["DataBrow"];
            }
            else
            {
                // The error is shown to the user here, so the caller only sees the null result.
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return table01;
        } 
       
		/// <summary>
		/// Looks up a record by guid through AddGuid and reads the "mesmt03h" table from the reply.
		/// </summary>
		public ExchTable GetGuid(string guid)
		{
            ExchTable table01 = null;
            ClientParam.InitilizeParam();
            ClientParam.SendParam.AddGuid(guid);

            ClientParam.GetParam = appProxy.GetGuid(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
                table01 = (ExchTable)ClientParam.GetParam["mesmt03h"];
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return table01;
		}

        /// <summary>
        /// Sends the same three inputs as GetBrow but calls a different server method and reads a
        /// different key.
        /// </summary>
        public ExchTable GetDataH(string valueList, TagDBMoveMethod LoadMethod, string SqlWhere)
        {
            ExchTable table01 = null;
            ClientParam.InitilizeParam();
            ClientParam.SendParam.AddValueList(valueList);
            ClientParam.SendParam.AddLoadMethod(LoadMethod);
            ClientParam.SendParam.AddSqlWhere(SqlWhere);
			
            ClientParam.GetParam = appProxy.GetDataH(ClientParam.SendParam);
            
            if (ClientParam.IsSuccess == true)
            {
                // The header table comes back under "mesmt03h", as for GetGuid and SaveDataH.
                table01 = (ExchTable)ClientParam.GetParam["mesmt03h"];
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return table01;
        } 

        /// <summary>
        /// The guid goes straight into SendParam under "guid" rather than through AddGuid. The
        /// method returns true only when the reply reports success.
        /// </summary>
        public bool DeleteH(string guid)
        {
            bool OperateFlg = false;
            ClientParam.InitilizeParam();
            ClientParam.SendParam["guid"] = guid;

            ClientParam.GetParam = appProxy.DeleteH(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
                OperateFlg = true;
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return OperateFlg;
        }

        /// <summary>
        /// Sends the table and reads the reply back under the same "mesmt03h" key, so the caller
        /// gets the server's returned table, or null on failure.
        /// </summary>
        public ExchTable SaveDataH(ExchTable dt)
        {
            ExchTable table01 = null;
            ClientParam.InitilizeParam();
            ClientParam.SendParam["mesmt03h"] = dt;

            ClientParam.GetParam = appProxy.SaveDataH(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
                table01 = (ExchTable)ClientParam.GetParam["mesmt03h"];
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return table01;
        }

        /// <summary>
        /// Passes the key through AddMainKey and returns the "mesmt03d1" table from the reply.
        /// </summary>
        public ExchTable GetDataD1(string MainKey)
        {
            ExchTable table01 = null;
            ClientParam.InitilizeParam();
            ClientParam.SendParam.AddMainKey(MainKey);

            ClientParam.GetParam = appProxy.GetDataD1(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
                table01 = (ExchTable)ClientParam.GetParam["mesmt03d1"];
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return table01;
        }

        /// <summary>
        /// Follows DeleteH's steps but calls DeleteD1 on the proxy.
        /// </summary>
        public bool DeleteD1(string guid)
        {
            bool OperateFlg = false;
            ClientParam.InitilizeParam();
            ClientParam.SendParam["guid"] = guid;

            ClientParam.GetParam = appProxy.DeleteD1(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
                OperateFlg = true;
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return OperateFlg;
        }

        /// <summary>
        /// Follows SaveDataH's steps, using "mesmt03d1" for both the sent table and the returned
        /// table.
        /// </summary>
        public ExchTable SaveDataD1(ExchTable dt)
        {
            ExchTable table01 = null;
            ClientParam.InitilizeParam();
            ClientParam.SendParam["mesmt03d1"] = dt;

            ClientParam.GetParam = appProxy.SaveDataD1(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
                table01 = (ExchTable)ClientParam.GetParam["mesmt03d1"];
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return table01;
        }
		
        /// <summary>
        /// Sends the two strings under their own names in SendParam.
        /// </summary>
        public bool DoSure_ShipFlg(string od_serno, string od_shipflg)
        {
            bool OperateFlg = false;
			ClientParam.InitilizeParam();
			ClientParam.SendParam["od_serno"] = od_serno;
			ClientParam.SendParam["od_shipflg"] = od_shipflg ;

            ClientParam.GetParam = appProxy.DoSure_ShipFlg(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
                // The result is true only when the call succeeds and the server's "DoSure_ShipFlg"
                // entry is true. A successful reply whose entry is false returns false and shows
                // no error.
                OperateFlg = (bool)ClientParam.GetParam["DoSure_ShipFlg"];
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return OperateFlg;
		}

        /// <summary>
        /// Sends the two list strings under "mt_list" and "st_list". Like DoSure_ShipFlg, it
        /// returns the server's flag rather than just whether the call succeeded.
        /// </summary>
        public bool SureSt_list(string mt_list, string st_list)
        {
            bool OperateFlg = false;
			ClientParam.InitilizeParam();
			ClientParam.SendParam["mt_list"] = mt_list;
			ClientParam.SendParam["st_list"] = st_list;

            ClientParam.GetParam = appProxy.SureSt_list(ClientParam.SendParam);

            if (ClientParam.IsSuccess == true)
            {
				// The result comes from the server's "result" entry.
				OperateFlg = (bool)ClientParam.GetParam["result"];
            }
            else
            {
                Clientlib.ErrorShow(ClientParam.GetParam);
            }

            return OperateFlg;
		}
		/// <summary>
		/// Sends only the freshly reset parameters and reads "User" from the reply.
		/// </summary>
		public string getUser()
		{
			// The empty string is what the caller gets when the request fails.
			string strUser = "";
			ClientParam.InitilizeParam();
			ClientParam.GetParam = appProxy.getUser(ClientParam.SendParam);
			if (ClientParam.IsSuccess == true)
			{
				strUser = (string)ClientParam.GetParam["User"];
			}
			else
			{
				Clientlib.ErrorShow(ClientParam.GetParam);
			}
            return strUser;
        }  
    }
}
