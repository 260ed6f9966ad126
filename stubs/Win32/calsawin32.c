/* Stand-in for the Win32 and CAD host entry points CalsaTra imports (user32, gdi32, shlwapi, ntdll,
   acad.exe), mapped here by the dllmap in CalsaTra.dll.config. Every function forwards to the managed
   implementation acad.exe registers at start with calsa_register(name, fn); an unregistered one returns 0.
   Strings arrive as UTF-16 (uint16_t), not wchar_t, which is 4 bytes on Linux. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { const char *name; void *fn; } entry;
static entry own[32], *table = own;
static int own_count, *count = &own_count;

/* Copies of this library loaded from different folders (acad.exe's, the plug-in's) use the first one's
   table, found through an environment variable that names this process. */
static void share(void)
{
    static int done;
    char buf[80];
    const char *s = getenv("CALSA_WIN32_TABLE");
    int pid;
    void *t, *c;
    if (done) return;
    done = 1;
    if (s && sscanf(s, "%d %p %p", &pid, &t, &c) == 3 && pid == getpid()) { table = t; count = c; return; }
    snprintf(buf, sizeof buf, "%d %p %p", (int)getpid(), (void *)own, (void *)&own_count);
    setenv("CALSA_WIN32_TABLE", buf, 1);
}

void calsa_register(const char *name, void *fn)
{
    int i;
    share();
    for (i = 0; i < *count && strcmp(table[i].name, name); i++) ;
    if (i == *count) { if (i == 32) return; table[i].name = strdup(name); ++*count; }
    table[i].fn = fn;
}

static void *find(const char *name)
{
    share();
    for (int i = 0; i < *count; i++) if (!strcmp(table[i].name, name)) return table[i].fn;
    return 0;
}

#define FWD(ret, name, params, args) \
    ret name params { ret (*f) params = (ret (*) params)find(#name); return f ? f args : 0; }

typedef void *P;
typedef const uint16_t *W;
/* user32 */
FWD(int, GetWindowRect, (P h, P rect), (h, rect))
FWD(int, GetClientRect, (P h, P rect), (h, rect))
FWD(int, SetWindowPos, (P h, int after, int x, int y, int cx, int cy, int flags), (h, after, x, y, cx, cy, flags))
FWD(P, SetFocus, (P h), (h))
FWD(int, EnableWindow, (P h, int enable), (h, enable))
FWD(int, IsWindow, (P h), (h))
FWD(int, ShowWindow, (P h, int show), (h, show))
FWD(P, SendMessageW, (P h, int msg, P w, P l), (h, msg, w, l))
FWD(int, PostMessageW, (P h, int msg, P w, P l), (h, msg, w, l))
FWD(short, GetKeyState, (int key), (key))
FWD(P, GetDC, (P h), (h))
FWD(int, ReleaseDC, (P h, P dc), (h, dc))
FWD(int, ScreenToClient, (P h, P point), (h, point))
/* gdi32 */
FWD(int, CreateFontA, (int a, int b, int c, int d, int e, int f2, int g, int h, int i, int j, int k, int l, int m, const char *face), (a, b, c, d, e, f2, g, h, i, j, k, l, m, face))
FWD(P, SelectObject, (P dc, int obj), (dc, obj))
FWD(int, SetTextColor, (P dc, int color), (dc, color))
FWD(int, SetBkMode, (P dc, int mode), (dc, mode))
FWD(int, TextOutA, (P dc, int x, int y, const char *s, int n), (dc, x, y, s, n))
/* shlwapi, ntdll */
FWD(int, StrCmpLogicalW, (W a, W b), (a, b))
FWD(int, RtlAdjustPrivilege, (int privilege, int enable, int thread, int *enabled), (privilege, enable, thread, enabled))
/* acad.exe */
FWD(int, GetCurrentView, (P view, P viewport), (view, viewport))
FWD(int, SetCurrentView, (P view, P viewport), (view, viewport))
FWD(P, GetAcadDrawingView, (void), ())
FWD(int, acedPostCommand, (W command), (command))
FWD(int, acdbSetDbmod, (P db, int value), (db, value))
