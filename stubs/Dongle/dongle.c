/*
 * Stand-in for the licence dongle device (not the product's code): the native libraries
 * gsecurityx86/x64 and dogrwx86/x64 that the dongle classes call through DllImport
 * (016 DogRegister/DogRegisterClass, 005 QuanoLia/GSecurityLib, 005 Dog/SecClientLib).
 * No dongle is ever present: every entry point answers as the device does when none is
 * plugged in, so the licence checks fail with their own messages. Built by
 * 005_CarpaServer/CarpaServer.csproj into web/bin as lib<name>.so.
 */
#include <string.h>

#define ES_DOGNOTEXISTS (-17)               /* ErrorCodeEnum.ES_DOGNOTEXISTS */
#define E_DEVICE_NOT_CONNECTED 0x8007048F   /* HRESULT of ERROR_DEVICE_NOT_CONNECTED */

static const char no_dongle[] = "加密狗不存在";

/* The error struct every SecOp caller passes second: int code, then 255 characters. */
struct error_info { int code; char message[255]; } __attribute__((packed));

static void set_error(void *p)
{
    struct error_info *e = p;
    if (!e) return;
    e->code = ES_DOGNOTEXISTS;
    memset(e->message, 0, sizeof e->message);
    strncpy(e->message, no_dongle, sizeof e->message - 1);
}

/* gsecurity */
int SecOp(int code, void *p1, void *p2, int handle) { set_error(p2); return ES_DOGNOTEXISTS; }
int CreateAction(void **action, int version) { if (action) *action = 0; return (int)E_DEVICE_NOT_CONNECTED; }
int ReadBuffer(void *buffer, int length) { return 0; }
int WriteBuffer(void *buffer, int length) { return 0; }
int Encrypt(void *buffer, int length) { return 0; }
int Decrypt(void *buffer, int length) { return 0; }
int ReadTableValue(int i) { return 0; }
int Check(void) { return 0; }
int SuperCheck(void) { return 0; }
int Login(void *product, const char *password) { return 0; }
void Logout(void) { }
int IsLastCheckError(void) { return 1; }
const char *GetLastCheckError(void) { return no_dongle; }

/* dogrw (CheckUPdateValid is exported by both libraries under one name and signature) */
int CheckUPdateValid(const char *version, int *force) { return ES_DOGNOTEXISTS; }
int CheckUPdateValid2(int handle, const char *version, int *day) { return ES_DOGNOTEXISTS; }
int ReadRegisterData2(void *data, int writeFirstUseDate) { return ES_DOGNOTEXISTS; }
int ReadRegisterData2Ex(int handle, void *data, int writeFirstUseDate) { return ES_DOGNOTEXISTS; }
int WriteRegisterData2(void *data) { return ES_DOGNOTEXISTS; }
void GetDogError(char *s, int len)
{
    if (!s || len <= 0) return;
    strncpy(s, no_dongle, len - 1);
    s[len - 1] = 0;
}
void GetRegionAndCode(const char *region, int code, char *output) { if (output) output[0] = 0; }
