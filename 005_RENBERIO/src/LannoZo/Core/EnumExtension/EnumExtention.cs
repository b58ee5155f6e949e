/*
 * Reads display metadata from enum members by reflection. GetDescription returns the
 * DescriptionAttribute text, or the member name if there is none. GetDescriptionPosition returns a
 * description and position from DescriptionPositionAttribute, or an empty pair. Both look up the
 * member by the value's ToString(), so a combined flags value or a number with no named member
 * finds no member and falls back.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using RENBERIO.LannoZo.Core.Attributes;

namespace RENBERIO.LannoZo.Core.EnumExtension
{
    public static class EnumExtention
    {
        /// <summary>
        /// A description and position pair; Empty() uses an empty string and position -1 to mean
        /// that no attribute was found.
        /// </summary>
        public struct DescriptionPosition
        {
            public string description;
            public int position;

            public DescriptionPosition(string desc, int pos)
            {
                this.description = desc;
                this.position = pos;
            }
            public static DescriptionPosition Empty()
            {
                return new DescriptionPosition(String.Empty, -1);
            }
        }

        public static string GetDescription(this System.Enum GenericEnum)
        {
            Type genericEnumType = GenericEnum.GetType();
            //получаем информацию для нашего перечисления
            MemberInfo[] memberInfo = genericEnumType.GetMember(GenericEnum.ToString());
            //если поле перечисления атрибуты был задан
            if ((memberInfo != null && memberInfo.Length > 0))
            {
                //возвращаем значение описания атрибутов
                object[] attribs = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attribs != null && attribs.Any())
                {
                    // Only the first attribute is used, and inherited attributes are not searched,
                    // as the false argument shows.
                    return ((DescriptionAttribute)attribs.ElementAt(0)).Description;
                }
            }
            return GenericEnum.ToString();
        }

        public static DescriptionPosition GetDescriptionPosition(this System.Enum GenericEnum)
        {
            Type genericEnumType = GenericEnum.GetType();
            MemberInfo[] memberInfo = genericEnumType.GetMember(GenericEnum.ToString());
            if (memberInfo != null && memberInfo.Length > 0)
            {
                object[] attribs = memberInfo[0].GetCustomAttributes(typeof(DescriptionPositionAttribute), false);
                if (attribs != null && attribs.Any())
                {
                    DescriptionPositionAttribute dp = (DescriptionPositionAttribute)attribs.ElementAt(0);
                    return new DescriptionPosition(dp.Description, dp.Position);
                }
            }
            // Members without the attribute give DescriptionPosition.Empty(), which callers can
            // detect by position -1.
            return DescriptionPosition.Empty();
        }
    }
}
