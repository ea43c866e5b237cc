namespace Calrelio.ServiceModel.Types.Admin
{
    /// <summary>
    /// Определяет ориентацию элемента пользовательского облачного интерфейса
    /// </summary>
    public enum ScreenOrientationType
    {
        /// <summary>
        /// Автоматически
        /// </summary>
        Auto,

        /// <summary>
        /// Пейзажный
        /// </summary>
        Landscape,

        /// <summary>
        /// Портретный
        /// </summary>
        Portrait
    }
}
