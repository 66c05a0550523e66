// Stand-in for the company's framework library Obdalin.Framework (not to be had): the types and
// members that MT30B calls, written from its callers.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Obdalin.Framework
{
    public enum TagDBMoveMethod { First, Prior, Next, Last, MOVEALL }
    public enum TagEditMode { Browse, Append, Update }
    public enum TagContainerType { Default, DataDetail, DataBoundItemTable }
    public enum TagKeyInType { Default, SelectKey }
    public enum TagSelectMode { Default, Key }
    public enum DockState { Document }
    /// <summary>Toolbar buttons; each value is the button's place in FunbarRange's flags.</summary>
    public enum FunButtonsEventType { Append, Edit, Delete, First, Prior, Next, edit, Print, Last, look, Query, Other, Save = 16, CancelEdit, AutoEdit = 21 }

    /// <summary>The table that forms, client and server hand each other.</summary>
    public class ExchTable
    {
        public ExchTable(DataTable table) { DataTable = table; }
        public DataTable DataTable { get; }
    }

    /// <summary>The base class that the host program calls to open a module's form.</summary>
    public class CallForm
    {
        public virtual void InstanceForm(Form mainForm, string formNo) { }
        public virtual void InstanceForm(Panel mainForm, string formNo) { }
    }

    public static class APTime
    {
        public static string DateYmd => DateTime.Now.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo);
    }

    public static class WinXml
    {
        public static void DataWriteXml(string folder, string file, DataTable table)
        {
            Directory.CreateDirectory(folder);
            table.WriteXml(Path.Combine(folder, file), XmlWriteMode.WriteSchema);
        }
    }
}
