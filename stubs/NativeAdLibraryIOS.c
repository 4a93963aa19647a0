/* A stand-in for the native iOS ad library that is linked into the app: the nine functions that
   LeadboltAdIOS imports from "__Internal". Each prints its name and arguments; the library keeps
   whether ads are enabled. A C# bool crosses as a 4-byte int. */
#include <stdio.h>

static int adEnabled = 1;

void _em_LeadboltAd_Init(const char *secIdBanner, const char *secIdInterstitial, const char *secIdOverlay, const char *secIdAppWall, const char *secIdInAppAlert, const char *secIdRichMedia, const char *secIdFloating, const char *secIdReengagement)
{
    printf("_em_LeadboltAd_Init(\"%s\", \"%s\", \"%s\", \"%s\", \"%s\", \"%s\", \"%s\", \"%s\")\n", secIdBanner, secIdInterstitial, secIdOverlay, secIdAppWall, secIdInAppAlert, secIdRichMedia, secIdFloating, secIdReengagement);
    fflush(stdout);
}

void _em_LeadboltAd_LoadAd(int adType, int hide)
{
    printf("_em_LeadboltAd_LoadAd(%d, %s)\n", adType, hide ? "true" : "false");
    fflush(stdout);
}

void _em_LeadboltAd_DestroyAd(int adType)
{
    printf("_em_LeadboltAd_DestroyAd(%d)\n", adType);
    fflush(stdout);
}

void _em_LeadboltAd_ShowAd(int adType)
{
    printf("_em_LeadboltAd_ShowAd(%d)\n", adType);
    fflush(stdout);
}

void _em_LeadboltAd_DisableAd(void)
{
    printf("_em_LeadboltAd_DisableAd()\n");
    fflush(stdout);
    adEnabled = 0;
}

void _em_LeadboltAd_EnableAd(void)
{
    printf("_em_LeadboltAd_EnableAd()\n");
    fflush(stdout);
    adEnabled = 1;
}

int _em_LeadboltAd_IsAdEnabled(void)
{
    printf("_em_LeadboltAd_IsAdEnabled()\n");
    fflush(stdout);
    return adEnabled;
}

void _em_LeadboltAd_onFocusGot(void)
{
    printf("_em_LeadboltAd_onFocusGot()\n");
    fflush(stdout);
}

void _em_LeadboltAd_onFocusLost(void)
{
    printf("_em_LeadboltAd_onFocusLost()\n");
    fflush(stdout);
}
