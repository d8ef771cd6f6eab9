using System;

namespace OutlookMM.Localization
{
    /// <summary>
    /// Обработчик измения языка
    /// </summary>
    /// <param name="sender">Отправитель события</param>
    /// <param name="e">Аргументы события</param>
    public delegate void ChangedEventHandler(object sender, EventArgs e);
}
