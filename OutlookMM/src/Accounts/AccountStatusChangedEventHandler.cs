using System;

namespace OutlookMM.Accounts
{
    /// <summary>
    /// Обработчик изменения в работе с аккаунтом
    /// </summary>
    /// <param name="sender">Объект, сгенерировавший событие</param>
    /// <param name="args">Аргументы события</param>
    public delegate void AccountStatusChangedEventHandler(object sender, EventArgs args);
}
