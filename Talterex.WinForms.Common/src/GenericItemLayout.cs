/*
 * Lists six ways an item can arrange its image and text.
 */
namespace Talterex.WinForms.Common
{
    public enum GenericItemLayout
    {
        ImageOnly,
        TextOnly,
        ImageAndText,
        TextAndImage,
        ImageWithTextBelow,
        TextAboveImage
    }
}
