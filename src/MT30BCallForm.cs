/*
 * Opens MT30BB either as an MDI child of the given form or as a document in a docking panel.
 */
using System.Windows.Forms;
using Obdalin.Framework;
using Obdalin.Controls;

namespace Obdalin.Forms
{
	/// <summary>
	/// MT30BCallForm 的摘要说明。
	/// </summary>
	public class MT30BCallForm : Obdalin.Framework.CallForm
	{
		public MT30BCallForm()
		{
		}

		public override  void InstanceForm(Form mainForm,string formNo)
		{
			MT30BB dlg=new MT30BB();
			dlg.MdiParent=mainForm;
			dlg.Show() ;
		}

		public override void InstanceForm(System.Windows.Forms.Panel mainForm,string formNo)
		{
			MT30BB dlg=new MT30BB();
			// Throws InvalidCastException unless the panel is a DockPanel.
			dlg.Show((DockPanel)mainForm,DockState.Document);
		}
	}
}
