/* Stand-in for Windows' user32.dll and gdi32.dll under Mono on X11: the six calls of SkärmAPI
   (src/SkärmAPI.cs), where the desktop is the X display's root window and StretchBlt copies its
   pixels into the libgdiplus Graphics that Mono's Graphics.GetHdc() hands out as the HDC. */
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef struct { int Left, Top, Right, Bottom; } RECT;
typedef struct { int x, y; } POINTAPI;

int GdipGetDC(void *graphics, void **hdc);
int GdipReleaseDC(void *graphics, void *hdc);
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
int GdipDisposeImage(void *image);
#define PixelFormat32bppRGB 0x00022009

static Display *dpy;

static Display *display(void)
{
	if (!dpy)
		dpy = XOpenDisplay(NULL);
	return dpy;
}

intptr_t GetDesktopWindow(void)
{
	return display() ? (intptr_t)DefaultRootWindow(dpy) : 0;
}

/* A window is its own device context. */
intptr_t GetDC(intptr_t hWnd)
{
	return hWnd;
}

int ReleaseDC(intptr_t hWnd, intptr_t hdc)
{
	return 1;
}

int GetWindowRect(intptr_t hWnd, RECT *rect)
{
	XWindowAttributes a;
	Window child;
	if (!display() || !XGetWindowAttributes(dpy, hWnd, &a)
		|| !XTranslateCoordinates(dpy, hWnd, DefaultRootWindow(dpy), 0, 0, &rect->Left, &rect->Top, &child))
		return 0;
	rect->Right = rect->Left + a.width;
	rect->Bottom = rect->Top + a.height;
	return 1;
}

int ScreenToClient(intptr_t hWnd, POINTAPI *p)
{
	Window child;
	return display() && XTranslateCoordinates(dpy, DefaultRootWindow(dpy), hWnd, p->x, p->y, &p->x, &p->y, &child);
}

int StretchBlt(void *hdc, int x, int y, int nWidth, int nHeight, intptr_t hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, int dwRop)
{
	XWindowAttributes a;
	XImage *image;
	void *bitmap = NULL, *graphics = hdc;
	int left, top, right, bottom;
	if (!display() || nSrcWidth <= 0 || nSrcHeight <= 0 || !XGetWindowAttributes(dpy, hSrcDC, &a))
		return 0;
	/* XGetImage fails on a rectangle that leaves the window, so only the part on the screen is copied. */
	left = xSrc > 0 ? xSrc : 0;
	top = ySrc > 0 ? ySrc : 0;
	right = xSrc + nSrcWidth < a.width ? xSrc + nSrcWidth : a.width;
	bottom = ySrc + nSrcHeight < a.height ? ySrc + nSrcHeight : a.height;
	if (left >= right || top >= bottom)
		return 1;
	image = XGetImage(dpy, hSrcDC, left, top, right - left, bottom - top, AllPlanes, ZPixmap);
	if (!image)
		return 0;
	/* Mono's GetHdc marks the Graphics busy; it takes drawing again only between these two calls. */
	GdipReleaseDC(graphics, hdc);
	if (GdipCreateBitmapFromScan0(image->width, image->height, image->bytes_per_line, PixelFormat32bppRGB, image->data, &bitmap) == 0) {
		GdipDrawImageRectI(graphics, bitmap, x + (left - xSrc) * nWidth / nSrcWidth, y + (top - ySrc) * nHeight / nSrcHeight,
			(right - left) * nWidth / nSrcWidth, (bottom - top) * nHeight / nSrcHeight);
		GdipDisposeImage(bitmap);
	}
	GdipGetDC(graphics, &hdc);
	XDestroyImage(image);
	return bitmap != NULL;
}
