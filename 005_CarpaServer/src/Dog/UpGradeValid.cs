/*
 * Lists upgrade validation outcomes: the first three members are implicitly 0, 1 and 2, and NULL
 * is 5.
 */
using System.Security.Cryptography;
using QuanoLia;

using RegisterData = QuanoLia.RegisterData;
namespace CarpaServer.Dog
{
    public enum UpGradeValid
    {
        Over14Days,
        ValidedSuccess,
        NotValidButIn14Days,
        NULL = 5
    }
}
