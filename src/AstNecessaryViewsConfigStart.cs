/*
 * Shows the necessary-views dialog as a modal child of a native window given by its handle, then
 * calls resetNecessaryViewsTables on the ODBC COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.RenreDex.AstNecessaryViewsConfig
{

	[ComVisible(true)]
	[Guid("42F5C970-BE6C-484C-B010-20509AE3D342")]
	public class AstNecessaryViewsConfigStart : IAstNecessaryViewsConfigStart
	{
		public void RunDialog(System.IntPtr parentHWND  )
		{
			try
			{
                using (NecessaryViewsDlg dlg = new NecessaryViewsDlg())
				{
                    NativeWindow parent = new System.Windows.Forms.NativeWindow();
                    try
                    {
                        parent.AssignHandle(parentHWND);
                    }
                    catch (Exception)
					{

					}

					// Reset runs only after the modal dialog closes, and any exception here or in
					// the reset is caught and discarded by the outer handler.
					dlg.ShowDialog(parent);
                    new DSCODBCCOMLib.OdbcTableClass().resetNecessaryViewsTables();
                }
			}
			catch(Exception)
			{

			}
		}

    }
}
