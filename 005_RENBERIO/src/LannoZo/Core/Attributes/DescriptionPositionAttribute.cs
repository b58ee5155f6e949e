/*
 * Attaches a description text and an integer position, 0 unless given, to any code element,
 * extending the standard description attribute.
 */
using System;
using System.ComponentModel;

namespace RENBERIO.LannoZo.Core.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class DescriptionPositionAttribute : DescriptionAttribute
    {
        public DescriptionPositionAttribute(string description, int position = 0) :
            base(description)
        {
            Position = position;
        }

        public virtual int Position { get; set; }
        protected string PositionValue { get; set; }
    }
}
