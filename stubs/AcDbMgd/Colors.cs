// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.Colors). Not AutoCAD: only what StructCAD uses.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>
    /// ColorMethod here has only ByLayer, ByBlock, ByColor and ByAci. AutoCAD's enum also has
    /// ByPen, Foreground, LayerOff, LayerFrozen and None, so code that uses those members cannot be
    /// built against this stub.
    /// </summary>
    public enum ColorMethod
    {
        ByLayer = 0xC0,
        ByBlock = 0xC1,
        ByColor = 0xC2,
        ByAci = 0xC3
    }

    /// An AutoCAD colour: an ACI index (1..255), BYLAYER (256), BYBLOCK (0) or an RGB true colour.
    /// Written and read as its string ("6", "BYLAYER", "BYBLOCK", "r,g,b"), also through JSON.
    [TypeConverter(typeof(AcadColorConverter))]
    public sealed class Color
    {
        private ColorMethod method;
        private short index;
        private int rgb;

        private Color(ColorMethod method, short index, int rgb)
        {
            this.method = method;
            this.index = index;
            this.rgb = rgb;
        }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            switch (colorMethod)
            {
                case ColorMethod.ByLayer:
                    return new Color(ColorMethod.ByLayer, 256, 0);
                case ColorMethod.ByBlock:
                    return new Color(ColorMethod.ByBlock, 0, 0);
                default:
                    // ByColor with an index is treated as the ACI colour of that index.
                    if (colorIndex == 256)
                    {
                        return new Color(ColorMethod.ByLayer, 256, 0);
                    }
                    if (colorIndex == 0)
                    {
                        return new Color(ColorMethod.ByBlock, 0, 0);
                    }
                    if (colorIndex < 0 || colorIndex > 256)
                    {
                        throw new ArgumentOutOfRangeException(nameof(colorIndex));
                    }
                    return new Color(ColorMethod.ByAci, colorIndex, 0);
            }
        }

        /// <summary>
        /// This is internal here, whereas AutoCAD's Color.FromRgb is public, so code outside this
        /// assembly cannot call it directly.
        /// </summary>
        internal static Color FromRgb(byte red, byte green, byte blue)
        {
            return new Color(ColorMethod.ByColor, -1, (red << 16) | (green << 8) | blue);
        }

        public ColorMethod ColorMethod => method;

        public short ColorIndex => index;

        public override string ToString()
        {
            switch (method)
            {
                case ColorMethod.ByLayer:
                    return "BYLAYER";
                case ColorMethod.ByBlock:
                    return "BYBLOCK";
                case ColorMethod.ByColor:
                    return ((rgb >> 16) & 255) + "," + ((rgb >> 8) & 255) + "," + (rgb & 255);
                default:
                    return index.ToString(CultureInfo.InvariantCulture);
            }
        }

        internal static Color Parse(string text)
        {
            string s = (text ?? "").Trim();
            if (s.Equals("BYLAYER", StringComparison.OrdinalIgnoreCase))
            {
                return FromColorIndex(ColorMethod.ByLayer, 256);
            }
            if (s.Equals("BYBLOCK", StringComparison.OrdinalIgnoreCase))
            {
                return FromColorIndex(ColorMethod.ByBlock, 0);
            }
            string[] parts = s.Split(',');
            if (parts.Length == 3)
            {
                return FromRgb(byte.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                    byte.Parse(parts[1].Trim(), CultureInfo.InvariantCulture),
                    byte.Parse(parts[2].Trim(), CultureInfo.InvariantCulture));
            }
            if (short.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out short i) && i >= 0 && i <= 256)
            {
                return FromColorIndex(ColorMethod.ByAci, i);
            }
            throw new FormatException("Not a colour: \"" + text + "\"");
        }

        public override bool Equals(object obj)
        {
            return obj is Color c && c.method == method && c.index == index && c.rgb == rgb;
        }

        public override int GetHashCode()
        {
            return ((int)method * 397) ^ index ^ (rgb * 7919);
        }
    }

    internal sealed class AcadColorConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value is string s ? Color.Parse(s) : base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Color c)
            {
                return c.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
