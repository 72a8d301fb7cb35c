/*
 * Stand-in for the Windows native libraries that DORLANIA calls (gdi32, winmm, user32, mscoree).
 * Built by DORLANIA.csproj into libwinapi.so and mapped for DORLANIA.dll by DORLANIA.dll.config.
 * There is no device here: drawing calls keep their state and report success, PolyDraw keeps
 * what it received (read back with StubGetPolyDraw), sound and window animation do nothing, and
 * GetCORSystemDirectory answers the directory of the running runtime's corlib.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>

typedef struct { int x; int y; } POINT;

#define MAX_POLYDRAW 4096

static intptr_t next_handle = 0x100;
static intptr_t selected = 0;
static int rop2 = 13;
static int map_mode = 1;
static int poly_fill_mode = 1;
static POINT polydraw_points[MAX_POLYDRAW];
static unsigned char polydraw_types[MAX_POLYDRAW];
static int polydraw_count = 0;

/* gdi32 */
int SetROP2(intptr_t hdc, int mode) { int old = rop2; rop2 = mode; return old; }
intptr_t CreatePen(int style, int width, int color) { return next_handle++; }
int DeleteObject(intptr_t obj) { return obj != 0; }
intptr_t SelectObject(intptr_t hdc, intptr_t obj) { intptr_t old = selected; selected = obj; return old; }
int Polygon(int hdc, const POINT *points, int count) { return count > 1; }
void Rectangle(intptr_t hdc, int x1, int y1, int x2, int y2) { }
void Ellipse(intptr_t hdc, int x1, int y1, int x2, int y2) { }
intptr_t GetStockObject(int kind) { return 0x10 + kind; }
int BeginPath(intptr_t hdc) { return 1; }
int EndPath(intptr_t hdc) { return 1; }
int StrokePath(intptr_t hdc) { return 1; }
int PolyBezier(intptr_t hdc, const POINT *points, int count) { return count % 3 == 1; }
int MoveToEx(intptr_t hdc, int x, int y, POINT *previous) { return 1; }
int LineTo(intptr_t hdc, int x, int y) { return 1; }
int SetMapMode(intptr_t hdc, int mode) { int old = map_mode; map_mode = mode; return old; }
int SetPolyFillMode(intptr_t hdc, int mode) { int old = poly_fill_mode; poly_fill_mode = mode; return old; }

int PolyDraw(intptr_t hdc, const POINT *points, const unsigned char *types, int count)
{
    polydraw_count = count < MAX_POLYDRAW ? count : MAX_POLYDRAW;
    memcpy(polydraw_points, points, sizeof(POINT) * polydraw_count);
    memcpy(polydraw_types, types, polydraw_count);
    return 1;
}

/* Copies what the last PolyDraw received; returns its count. */
int StubGetPolyDraw(POINT *points, unsigned char *types, int max)
{
    int n = polydraw_count < max ? polydraw_count : max;
    memcpy(points, polydraw_points, sizeof(POINT) * n);
    memcpy(types, polydraw_types, n);
    return polydraw_count;
}

/* winmm */
int mciSendString(const char *command, char *returnString, int returnLength, int callback)
{
    if (returnString != NULL && returnLength > 0)
        returnString[0] = 0;
    return 0;
}
int PlaySound(const void *sound, intptr_t module, int flags) { return 1; }

/* user32 */
int AnimateWindow(intptr_t hwnd, int time, int flags) { return 1; }

/* mscoree */
void GetCORSystemDirectory(char *buffer, int bufferLength, int *length)
{
    void *(*get_corlib)(void) = (void *(*)(void))dlsym(RTLD_DEFAULT, "mono_get_corlib");
    const char *(*get_filename)(void *) = (const char *(*)(void *))dlsym(RTLD_DEFAULT, "mono_image_get_filename");
    const char *corlib = (get_corlib && get_filename) ? get_filename(get_corlib()) : "";
    const char *slash = strrchr(corlib, '/');
    int n = slash ? (int)(slash - corlib) + 1 : 0;
    if (n > bufferLength - 1)
        n = bufferLength - 1;
    memcpy(buffer, corlib, n);
    buffer[n] = 0;
    *length = n + 1;
}
