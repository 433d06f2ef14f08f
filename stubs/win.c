/* Stand-in for the device's win.dll, which is not here; built as libwin.so for CacheTab. */
#include <stdlib.h>

/* 1 when the environment variable LARGE_SCREEN is set, else 0. */
int IsLargeScreen(void)
{
	return getenv("LARGE_SCREEN") != NULL;
}
