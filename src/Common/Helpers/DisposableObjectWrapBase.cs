using System;
using Common.Interfaces;

namespace Common.Helpers
{
    /// <summary>
    /// Base of the wrappers: holds the wrapped object and disposes it with the wrapper.
    /// </summary>
    public abstract class DisposableObjectWrapBase<T> : IDisposableObjectWrap<T> where T : IDisposable
    {
        protected DisposableObjectWrapBase(T wrappedObject)
        {
            WrappedObject = wrappedObject;
        }

        public T WrappedObject { get; private set; }

        public void Dispose()
        {
            WrappedObject.Dispose();
        }
    }
}
