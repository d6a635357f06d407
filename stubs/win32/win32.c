/* Stands in for the Windows libraries user32.dll, gdi32.dll and dwmapi.dll that
 * IELTS.SkinControl's Win32 class calls (IELTS.SkinControl.dll.config maps them to this
 * libwin32stub.so). It answers as a window system with nothing to draw would: window longs
 * are kept per window and index, device contexts are handles that remember the object
 * selected into them, an animation only takes its time, and desktop composition is off.
 * A layered window shows only what UpdateLayeredWindow gives it; with nothing drawn it shows
 * nothing, so its X window (Mono's handle is the client X window) gets an empty shape and is
 * neither seen nor hit, as a fully transparent layered window on Windows. Bitmaps come from
 * Bitmap.GetHbitmap, under Mono a libgdiplus image, so DeleteObject frees them there.
 * libX11, libXext and libgdiplus are opened at run time. Built by IELTS.SkinControl.csproj. */
#include <dlfcn.h>
#include <stdlib.h>
#include <unistd.h>

typedef void *HANDLE;
typedef struct { int x, y; } POINT;
typedef struct { int cx, cy; } SIZE;
typedef struct { unsigned char BlendOp, BlendFlags, SourceConstantAlpha, AlphaFormat; } BLENDFUNCTION;

/* A function of a library opened at run time. */
static void *sym(const char *lib, const char *name)
{
    void *h = dlopen(lib, RTLD_LAZY);
    return h ? dlsym(h, name) : NULL;
}

/* One value per window and GWL_ index. */
typedef struct wl { struct wl *next; HANDLE hwnd; int index, value; } WL;
static WL *longs;

/* A device context: a window's (GetDC) or a memory one (CreateCompatibleDC). */
typedef struct dc { struct dc *next; HANDLE hwnd, bitmap; int memory; } DC;
static DC *dcs;
/* The 1x1 stock bitmap every new memory DC holds. */
static char stock_bitmap;

static WL *window_long(HANDLE hwnd, int index)
{
    WL *w;
    for (w = longs; w; w = w->next)
        if (w->hwnd == hwnd && w->index == index) return w;
    w = calloc(1, sizeof *w);
    w->hwnd = hwnd; w->index = index; w->next = longs;
    return longs = w;
}

int GetWindowLong(HANDLE hwnd, int index)
{
    return hwnd ? window_long(hwnd, index)->value : 0;
}

int SetWindowLong(HANDLE hwnd, int index, int value)
{
    if (!hwnd) return 0;
    WL *w = window_long(hwnd, index);
    int old = w->value;
    w->value = value;
    return old;
}

static DC *find_dc(HANDLE h)
{
    DC *d;
    for (d = dcs; d && d != h; d = d->next);
    return d;
}

static DC *new_dc(HANDLE hwnd, int memory)
{
    DC *d = calloc(1, sizeof *d);
    d->hwnd = hwnd; d->memory = memory; d->bitmap = &stock_bitmap; d->next = dcs;
    return dcs = d;
}

static int free_dc(HANDLE h, int memory)
{
    for (DC **p = &dcs; *p; p = &(*p)->next)
        if (*p == h && (*p)->memory == memory)
        {
            DC *d = *p;
            *p = d->next;
            free(d);
            return 1;
        }
    return 0;
}

HANDLE GetDC(HANDLE hwnd) { return new_dc(hwnd, 0); }

int ReleaseDC(HANDLE hwnd, HANDLE hdc) { return free_dc(hdc, 0); }

HANDLE CreateCompatibleDC(HANDLE hdc) { return hdc && !find_dc(hdc) ? NULL : new_dc(NULL, 1); }

int DeleteDC(HANDLE hdc) { return free_dc(hdc, 1); }

HANDLE SelectObject(HANDLE hdc, HANDLE obj)
{
    DC *d = find_dc(hdc);
    if (!d || !obj) return NULL;
    HANDLE old = d->bitmap;
    d->bitmap = obj;
    return old;
}

int DeleteObject(HANDLE obj)
{
    static int (*dispose)(HANDLE);
    if (!obj) return 0;
    if (obj == &stock_bitmap) return 1;
    for (DC *d = dcs; d; d = d->next)
        if (d->bitmap == obj) return 0; /* still selected into a DC */
    if (!dispose) dispose = sym("libgdiplus.so.0", "GdipDisposeImage");
    return dispose && dispose(obj) == 0;
}

static int ignore_error(void *display, void *event) { return 0; }

/* Gives the top-level X window holding hwnd an empty bounding shape. */
static void show_nothing(HANDLE hwnd)
{
    void *(*XOpenDisplay)(const char *) = sym("libX11.so.6", "XOpenDisplay");
    void *(*XSetErrorHandler)(void *) = sym("libX11.so.6", "XSetErrorHandler");
    int (*XQueryTree)(void *, unsigned long, unsigned long *, unsigned long *, unsigned long **, unsigned *) = sym("libX11.so.6", "XQueryTree");
    int (*XFree)(void *) = sym("libX11.so.6", "XFree");
    int (*XSync)(void *, int) = sym("libX11.so.6", "XSync");
    int (*XCloseDisplay)(void *) = sym("libX11.so.6", "XCloseDisplay");
    void (*XShapeCombineRectangles)(void *, unsigned long, int, int, int, void *, int, int, int) = sym("libXext.so.6", "XShapeCombineRectangles");
    unsigned long (*XInternAtom)(void *, const char *, int) = sym("libX11.so.6", "XInternAtom");
    int (*XChangeProperty)(void *, unsigned long, unsigned long, unsigned long, int, int, const void *, int) = sym("libX11.so.6", "XChangeProperty");
    void *dpy = XOpenDisplay && XShapeCombineRectangles ? XOpenDisplay(NULL) : NULL;
    if (!dpy) return;
    /* A handle that is no X window only fails these calls. */
    void *old = XSetErrorHandler(ignore_error);
    unsigned long w = (unsigned long)hwnd, root, parent, *children;
    unsigned n;
    while (XQueryTree(dpy, w, &root, &parent, &children, &n))
    {
        if (children) XFree(children);
        if (parent == root)
        {
            XShapeCombineRectangles(dpy, w, 0 /* ShapeBounding */, 0, 0, NULL, 0, 0 /* ShapeSet */, 0);
            /* A compositing window manager (metacity) takes an empty shape for no shape and
             * would paint the whole window; opacity 0 makes it paint nothing there too. */
            long opacity = 0;
            XChangeProperty(dpy, w, XInternAtom(dpy, "_NET_WM_WINDOW_OPACITY", 0), 6 /* XA_CARDINAL */, 32, 0 /* PropModeReplace */, &opacity, 1);
            break;
        }
        w = parent;
    }
    XSync(dpy, 0);
    XSetErrorHandler(old);
    XCloseDisplay(dpy);
}

int UpdateLayeredWindow(HANDLE hwnd, HANDLE hdcDst, POINT *pptDst, SIZE *psize, HANDLE hdcSrc, POINT *pptSrc, int crKey, BLENDFUNCTION *pblend, int dwFlags)
{
    DC *src = find_dc(hdcSrc);
    if (!hwnd || (hdcSrc && (!src || !src->memory))) return 0;
    if ((psize && (psize->cx <= 0 || psize->cy <= 0)) || ((dwFlags & 2 /* ULW_ALPHA */) && !pblend)) return 0;
    show_nothing(hwnd);
    return 1;
}

int AnimateWindow(HANDLE hwnd, int time, int flags)
{
    if (!hwnd) return 0;
    WL *style = window_long(hwnd, -16 /* GWL_STYLE */);
    /* AW_HIDE clears WS_VISIBLE, any other animation sets it; the animation takes its time. */
    style->value = flags & 0x00010000 ? style->value & ~0x10000000 : style->value | 0x10000000;
    usleep(time * 1000);
    return 1;
}

int DwmIsCompositionEnabled(int *enabled)
{
    if (!enabled) return 0x80070057; /* E_INVALIDARG */
    *enabled = 0;
    return 0;
}

int DwmExtendFrameIntoClientArea(HANDLE hwnd, void *margins)
{
    if (!hwnd || !margins) return 0x80070057; /* E_INVALIDARG */
    return 0x80263001; /* DWM_E_COMPOSITIONDISABLED */
}
