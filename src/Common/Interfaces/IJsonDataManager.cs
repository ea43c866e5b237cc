/*
 * Loads one data object from its file and saves it back, with SaveToFile reporting success.
 */
using System.Net.Http;

namespace Common.Interfaces
{
    public interface IJsonDataManager<TData> where TData: class
    {
        TData LoadFromFile();
        bool SaveToFile(TData data);
    }
}
