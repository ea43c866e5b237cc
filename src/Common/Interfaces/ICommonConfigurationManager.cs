using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// Loads and saves the user's settings file.
    /// </summary>
    public interface ICommonConfigurationManager : IJsonDataManager<CommonConfiguration>
    {
    }
}
