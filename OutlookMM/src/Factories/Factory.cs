/*
 * Returns the add-in's shared service client, data manager or settings manager when AddinModule
 * holds one. Otherwise it builds a new object on every call without storing it.
 */
using OutlookMM.Data;
using OutlookMM.ServiceClient;
using OutlookMM.Settings;

namespace OutlookMM.Factories
{
    public static class Factory
    {
        public static IServiceClient GetServiceClient(string language)
        {
            if (AddinModule.CurrentInstance.ServiceClient == null)
                return new CYSAVANServiceClient(GlobalSettings.Instance.CysavanMMServiceURL, language);
            else
                return AddinModule.CurrentInstance.ServiceClient;
        }

        public static IDataManager GetDataManager()
        {
            if (AddinModule.CurrentInstance.DataManager == null)
                return new DataManager(false);
            else
                return AddinModule.CurrentInstance.DataManager;
        }

        public static ISettingsManager GetSettingsManager()
        {
            if (AddinModule.CurrentInstance.SettingsManager == null)
                return new SettingsManager(Factory.GetDataManager());
            else
                return AddinModule.CurrentInstance.SettingsManager;
        }
    }
}
