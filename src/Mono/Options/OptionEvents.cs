/*
 * Generic delegate type that takes a key and a value.
 */
namespace Mono.Options
{
    public delegate void OptionAction<TKey, TValue>(TKey key, TValue value);
}
