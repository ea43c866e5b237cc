/*
 * Whether an option takes a value: None, Optional or Required.
 */
namespace Mono.Options
{
    public enum OptionValueType
    {
        None, Optional, Required
    }
}
