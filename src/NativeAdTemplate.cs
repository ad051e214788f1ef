public enum NativeAdTemplate
{
    Yellow,
    Blue
}
