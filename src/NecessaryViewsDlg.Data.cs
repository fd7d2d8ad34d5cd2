/*
 * Holds the NVDataProvider that loads and stores the dialog's entries, disposes it together with
 * the designer components, and forwards saves to it. SwapEntries uses reflection to exchange every
 * public property value except Key between two configuration objects, so two entries trade their
 * contents while each keeps its key.
 */
using System.Windows.Forms;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using ASDataObjects.AstorDetails;
using ASRepository;

namespace Autodesk.RenreDex.AstNecessaryViewsConfig
{
    public partial class NecessaryViewsDlg : Form
    {
        private NVDataProvider m_dataProvider;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                m_dataProvider.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SaveToDb()
        {
            m_dataProvider.SaveToDb();
        }

        private void SwapEntries(NecessaryViewsConfiguration firstConfig,
            NecessaryViewsConfiguration secondConfig)
        {
            // Properties come from the runtime type of firstConfig and are applied to both
            // objects. Key is skipped because the grid finds each entry again by the key shown in
            // column 0.
            var properties = firstConfig.GetType().GetProperties();

            foreach (var propertyInfo in properties )
            {
                if( propertyInfo.Name == "Key" )
                    continue;

                object intermediate = propertyInfo.GetValue(firstConfig);
                propertyInfo.SetValue(firstConfig, propertyInfo.GetValue(secondConfig));
                propertyInfo.SetValue(secondConfig, intermediate);
            }
        }
        
    }
}
