/*
 * Handles folder events for the add-in module. Its three overrides are empty, so folder add,
 * change and remove events are received and then ignored.
 */
using AddinExpress.MSO;
using AddinExpress.OL;

namespace OutlookMM
{
  public class OutlookFoldersEventsClass : ADXOutlookFoldersEvents  
  {
    public OutlookFoldersEventsClass(ADXAddinModule module) : base(module)
    {
    }

    public override void ProcessFolderAdd(object folder)
    {

    }
    public override void ProcessFolderChange(object folder)
    {

    }
    public override void ProcessFolderRemove()
    {

    }
  }
}
