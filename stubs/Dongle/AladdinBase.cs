// Stand-in for the dongle device's library (not the product's code): the HASP Pro dongle client
// that 005's Dog/Dog_HaspProNew reads and writes through. No dongle is ever present: every read
// and write fails as it does with no key plugged in, so the licence check reports no dongle.
using System;

namespace Carpa.Manage.Dog
{
    public static class AladdinBase
    {
        public class AladdinDogClient
        {
            public AladdinDogClient(string productType, string password)
            {
            }

            public string ReadRO()
            {
                throw NoDongle();
            }

            public string ReadRW()
            {
                throw NoDongle();
            }

            public void WriteRW(string content)
            {
                throw NoDongle();
            }

            private static Exception NoDongle()
            {
                return new InvalidOperationException("加密狗不存在");
            }
        }
    }
}
