namespace OutlookMM.Sending
{
    /// <summary>
    /// Обработчик события отправки
    /// </summary>
    /// <param name="sender">Отправитель события</param>
    /// <param name="args">Аргументы события</param>
    public delegate void SendEventHandler(object sender, SendEventArgs args);
}
