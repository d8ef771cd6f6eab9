using OutlookMM.ServiceClient;

namespace OutlookMM.Settings
{
    /// <summary>
    /// Интерфейс менеджера настроек
    /// </summary>
    public interface ISettingsManager
    {
        /// <summary>
        /// Получить значение из конфигурации
        /// </summary>
        /// <param name="config">Конфигурация</param>
        /// <param name="name">Имя параметра</param>
        /// <returns>Значение</returns>
        string GetValueConfig(string config, string name);
        /// <summary>
        /// Получить значение из глобальной базы
        /// </summary>
        /// <param name="name">Имя параметра</param>
        /// <returns>Значение</returns>
        string GetValueDB(string name);
        /// <summary>
        /// Установить значение конфигурации
        /// </summary>
        /// <param name="config">Конфигурация</param>
        /// <param name="name">Имя значения</param>
        /// <param name="value">Значение</param>
        /// <returns>Флаг того, что операция была успешно выполнена</returns>
        bool SetValueConfig(string config, string name, object value);
        /// <summary>
        /// Установить значение глобальной базы
        /// </summary>
        /// <param name="name">Имя параметра</param>
        /// <param name="value">Значение</param>
        /// <returns>Флаг того, что операция была успешно выполнена</returns>
        bool SetValueDB(string name, string value);
        /// <summary>
        /// Обновить настройки с сервера
        /// </summary>
        /// <param name="service">Клиент сервиса</param>
        /// <returns>Флаг того, что операция была успешно выполнена</returns>
        bool Update(IServiceClient service);

        /// <summary>
        /// Values are strings. UserSettings writes bool.ToString() here, so readers expect "True"
        /// or "False".
        /// </summary>
        void SetValueUserFeature(string id, string value);

        /// <summary>
        /// UserSettings.MMSEnable reads this with Boolean.Parse, which throws on null or any other
        /// text.
        /// </summary>
        string GetValueUserFeature(string id);
    }
}
