/*
 * Reports progress values tagged with an Int32 source, such as a CommonProgressSource value.
 */
using System;
namespace CommonProgressing
{
    public interface ICommonProgress
    {
        void SetProgressValue(Int32 value, Int32 source);
        void ProgressComplete();
        void Hide();
        void CollectErrorReports();
    }
}
