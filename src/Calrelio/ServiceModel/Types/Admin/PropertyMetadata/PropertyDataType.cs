namespace Calrelio.ServiceModel.Types.Admin.PropertyMetadata
{
    /// <summary>
    /// Тип свойства
    /// </summary>
    public enum PropertyDataType
    {
        /// <summary>
        /// Свойство типа: чекбокс
        /// </summary>
        CheckBox,

        /// <summary>
        /// Свойство типа: однострочное поле ввода
        /// </summary>
        SingleLineEditor,

        /// <summary>
        /// Свойство типа: многострочное поле ввода
        /// </summary>
        MultiLineEditor,

        /// <summary>
        /// Свойство типа: поле ввода с визуализацией HTML
        /// </summary>
        HtmlEditor,

        /// <summary>
        /// Свойство типа: редактор сложных значений
        /// </summary>
        MultiValueEditor,

        /// <summary>
        /// Свойство типа: выбор приложения из списка
        /// </summary>
        ApplicationSelect,

        /// <summary>
        /// Свойство типа: поле ввода URL с предпросмотром
        /// </summary>
        SingleLineUrlEditorWithPreview,

        /// <summary>
        /// Свойство типа: редактор настроек оформления программы установки
        /// </summary>
        InstallerColorOptionsEditor
    }
}
