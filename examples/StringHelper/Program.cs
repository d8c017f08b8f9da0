// Shows 013_ZalmeZaUtils' StringHelper, a library class that nothing in the program calls: a date
// becomes yyyy-MM-dd, text passes through, null gives the default, any other value is refused.
using System;
using ZalmeZa.Utils;

static class Program
{
    static void Main()
    {
        Console.WriteLine("DateToStr(new DateTime(2024, 3, 5, 13, 4, 0)) = " + StringHelper.DateToStr(new DateTime(2024, 3, 5, 13, 4, 0)));
        Console.WriteLine("DateToStr(\"2024/3/5\") = " + StringHelper.DateToStr("2024/3/5"));
        Console.WriteLine("DateToStr(null, \"-\") = " + StringHelper.DateToStr(null, "-"));
        try
        {
            StringHelper.DateToStr(42);
        }
        catch (ArgumentOutOfRangeException ex)
        {
            Console.WriteLine("DateToStr(42): " + ex.Message);
        }
    }
}
