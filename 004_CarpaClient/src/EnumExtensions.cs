using System;

namespace CarpaClient
{
    /// <summary>
    /// An enum member as the number a drop-down's index or value holds, and back.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>The member's number.</summary>
        public static int ToInt(this Enum value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>The member of T that the value (its number, or its name) stands for.</summary>
        public static T ToEnum<T>(this object value) where T : struct
        {
            string text = Convert.ToString(value);
            int number;
            if (int.TryParse(text, out number)) return (T)Enum.ToObject(typeof(T), number);
            return (T)Enum.Parse(typeof(T), text, true);
        }
    }
}
