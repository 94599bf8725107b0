// Stand-in for the iOS plug-in's native functions that IOSCall calls through DllImport("__Internal"): each call is logged
// with its arguments to the console, as the device stand-in logs Android's calls.
#include <stdarg.h>
#include <stdio.h>

static void Record(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    fputs("iOS: ", stdout);
    vprintf(format, args);
    fputs("\n", stdout);
    fflush(stdout);
    va_end(args);
}

void alipay(int ind, const char *userid, const char *msg, const char *price)
{
    Record("alipay(%d, %s, %s, %s)", ind, userid, msg, price);
}

void wechatpay(const char *prepayid)
{
    Record("wechatpay(%s)", prepayid);
}

void setNotBackPath(void)
{
    Record("setNotBackPath()");
}

void continueIphoneCi(void)
{
    Record("continueIphoneCi()");
}

void stopContinueIphoneCi(void)
{
    Record("stopContinueIphoneCi()");
}

void setIphoneCi(void)
{
    Record("setIphoneCi()");
}
