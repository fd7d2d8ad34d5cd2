/*
 * Declares a COM-visible interface, pinned to a fixed GUID, whose one method takes a parent window
 * handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.AstNecessaryViewsConfig
{
    #region Interface
    [Guid("1C617212-D65F-4D65-8717-A702B6E10C76")]
    [ComVisible(true)]
    public interface IAstNecessaryViewsConfigStart
    {
        void RunDialog(IntPtr parentHWND);
    };
    #endregion
}
