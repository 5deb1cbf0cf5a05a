/*
 * Stand-in for the Windows DLL entry points that the melravo library calls (user32, gdi32,
 * kernel32). Mono maps those DLL names here through melravo.dll.config. It does the work on
 * this machine: file calls act on the real file system and leave a Win32 error code as the
 * last error; a device context is a libgdiplus graphics over an off-screen bitmap, so
 * Graphics.FromHdc takes it and the pen and line calls draw into it; the message loop only
 * knows the quit message.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef uint16_t WCHAR;
typedef int BOOL;

/* ---- libgdiplus ---- */
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
int GdipGetImageGraphicsContext(void *image, void **graphics);
int GdipDeleteGraphics(void *graphics);
int GdipDisposeImage(void *image);
int GdipCreatePen1(uint32_t argb, float width, int unit, void **pen);
int GdipDeletePen(void *pen);
int GdipDrawLineI(void *graphics, void *pen, int x1, int y1, int x2, int y2);

#define PixelFormat32bppARGB 0x26200A
#define UnitPixel 2
#define DC_SIZE 1024
#define MAX_DC 16

struct dc { void *graphics, *bitmap, *pen; int x, y; };
static struct dc dcs[MAX_DC];

static struct dc *find_dc(void *hdc)
{
	for (int i = 0; i < MAX_DC; i++)
		if (dcs[i].graphics && dcs[i].graphics == hdc)
			return &dcs[i];
	return NULL;
}

void *GetDC(void *hwnd)
{
	for (int i = 0; i < MAX_DC; i++)
		if (!dcs[i].graphics) {
			memset(&dcs[i], 0, sizeof dcs[i]);
			if (GdipCreateBitmapFromScan0(DC_SIZE, DC_SIZE, 0, PixelFormat32bppARGB, NULL, &dcs[i].bitmap) != 0)
				return NULL;
			GdipGetImageGraphicsContext(dcs[i].bitmap, &dcs[i].graphics);
			return dcs[i].graphics;
		}
	return NULL;
}

int ReleaseDC(void *hwnd, void *hdc)
{
	struct dc *dc = find_dc(hdc);
	if (!dc)
		return 0;
	GdipDeleteGraphics(dc->graphics);
	GdipDisposeImage(dc->bitmap);
	memset(dc, 0, sizeof *dc);
	return 1;
}

/* A COLORREF is 0x00BBGGRR. */
void *CreatePen(int style, int width, uint32_t colorref)
{
	void *pen = NULL;
	uint32_t argb = 0xFF000000u | (colorref & 0xFF) << 16 | (colorref & 0xFF00) | (colorref >> 16 & 0xFF);
	GdipCreatePen1(argb, width < 1 ? 1 : width, UnitPixel, &pen);
	return pen;
}

void *SelectObject(void *hdc, void *obj)
{
	struct dc *dc = find_dc(hdc);
	void *old;
	if (!dc)
		return NULL;
	old = dc->pen;
	dc->pen = obj;
	return old;
}

BOOL DeleteObject(void *obj)
{
	return obj && GdipDeletePen(obj) == 0;
}

BOOL MoveToEx(void *hdc, int x, int y, void *old_point)
{
	struct dc *dc = find_dc(hdc);
	if (!dc)
		return 0;
	if (old_point) {
		((int *)old_point)[0] = dc->x;
		((int *)old_point)[1] = dc->y;
	}
	dc->x = x;
	dc->y = y;
	return 1;
}

BOOL LineTo(void *hdc, int x, int y)
{
	struct dc *dc = find_dc(hdc);
	if (!dc || !dc->pen)
		return 0;
	GdipDrawLineI(dc->graphics, dc->pen, dc->x, dc->y, x, y);
	dc->x = x;
	dc->y = y;
	return 1;
}

/* ---- message loop ---- */
struct msg { void *hwnd; uint32_t message; void *wparam, *lparam; uint32_t time; int x, y; };
static volatile int quit_posted;

void PostQuitMessage(int exit_code)
{
	quit_posted = 1;
}

/* Returns 0 for the posted quit, else an empty message after a short wait. */
int GetMessage(struct msg *msg, void *hwnd, uint32_t min, uint32_t max)
{
	memset(msg, 0, sizeof *msg);
	if (quit_posted) {
		quit_posted = 0;
		msg->message = 0x12; /* WM_QUIT */
		return 0;
	}
	usleep(10000);
	return 1;
}

BOOL TranslateMessage(const struct msg *msg) { return 0; }
intptr_t DispatchMessage(const struct msg *msg) { return 0; }
BOOL DestroyIcon(void *icon) { return 1; }

/* ---- files ---- */
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_ACCESS_DENIED 5
#define ERROR_GEN_FAILURE 31
#define ERROR_FILE_EXISTS 80
#define ERROR_FILENAME_EXCED_RANGE 206

#define FILE_ATTRIBUTE_READONLY 0x1
#define FILE_ATTRIBUTE_HIDDEN 0x2
#define FILE_ATTRIBUTE_DIRECTORY 0x10
#define FILE_ATTRIBUTE_ARCHIVE 0x20

/* Leaves the Win32 code where Marshal.GetLastWin32Error reads it. */
static BOOL fail(void)
{
	switch (errno) {
	case ENOENT: errno = ERROR_FILE_NOT_FOUND; break;
	case ENOTDIR: errno = ERROR_PATH_NOT_FOUND; break;
	case EACCES: case EPERM: case EROFS: errno = ERROR_ACCESS_DENIED; break;
	case EEXIST: errno = ERROR_FILE_EXISTS; break;
	case ENAMETOOLONG: errno = ERROR_FILENAME_EXCED_RANGE; break;
	default: errno = ERROR_GEN_FAILURE; break;
	}
	return 0;
}

/* UTF-16 to UTF-8, without the \\?\ long-path prefix and with '\' as '/'. */
static char *utf8_path(const WCHAR *w)
{
	size_t n = 0;
	while (w[n]) n++;
	char *s = malloc(n * 3 + 1), *p = s;
	if (n >= 4 && w[0] == '\\' && w[1] == '\\' && w[2] == '?' && w[3] == '\\')
		w += 4;
	for (; *w; w++) {
		uint32_t c = *w;
		if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
		if (c == '\\') c = '/';
		if (c < 0x80) *p++ = c;
		else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
		else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
	}
	*p = 0;
	return s;
}

BOOL DeleteFileW(const WCHAR *name)
{
	char *path = utf8_path(name);
	int r = unlink(path);
	free(path);
	return r == 0 ? 1 : fail();
}

BOOL MoveFileW(const WCHAR *from, const WCHAR *to)
{
	char *src = utf8_path(from), *dst = utf8_path(to);
	struct stat st;
	int r = lstat(dst, &st) == 0 ? (errno = EEXIST, -1) : rename(src, dst);
	free(src);
	free(dst);
	return r == 0 ? 1 : fail();
}

BOOL CopyFileW(const WCHAR *from, const WCHAR *to, BOOL fail_if_exists)
{
	char *src = utf8_path(from), *dst = utf8_path(to), buf[65536];
	FILE *in = NULL, *out = NULL;
	struct stat st;
	size_t n;
	int ok = 0;
	if (fail_if_exists && stat(dst, &st) == 0)
		errno = EEXIST;
	else if ((in = fopen(src, "rb")) && (out = fopen(dst, "wb"))) {
		ok = 1;
		while ((n = fread(buf, 1, sizeof buf, in)) > 0)
			if (fwrite(buf, 1, n, out) != n)
				ok = 0;
	}
	if (in) fclose(in);
	if (out && fclose(out) != 0) ok = 0;
	free(src);
	free(dst);
	return ok ? 1 : fail();
}

struct filetime { uint32_t low, high; };
struct attribute_data { uint32_t attributes; struct filetime created, accessed, written; uint32_t size_high, size_low; };
struct find_data { struct attribute_data a; uint32_t reserved[2]; WCHAR name[260], alternate[14]; };

/* Seconds since 1970 as 100 ns ticks since 1601. */
static struct filetime filetime(time_t t)
{
	uint64_t ticks = ((uint64_t)t + 11644473600ull) * 10000000ull;
	struct filetime ft = { (uint32_t)ticks, (uint32_t)(ticks >> 32) };
	return ft;
}

static BOOL read_attributes(const WCHAR *name, struct attribute_data *data)
{
	char *path = utf8_path(name), *base;
	struct stat st;
	int r = stat(path, &st);
	if (r == 0) {
		base = strrchr(path, '/');
		base = base && base[1] ? base + 1 : path;
		data->attributes = S_ISDIR(st.st_mode) ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_ARCHIVE;
		if (base[0] == '.' && strcmp(base, ".") && strcmp(base, ".."))
			data->attributes |= FILE_ATTRIBUTE_HIDDEN;
		if (access(path, W_OK) != 0)
			data->attributes |= FILE_ATTRIBUTE_READONLY;
		data->created = filetime(st.st_ctime);
		data->accessed = filetime(st.st_atime);
		data->written = filetime(st.st_mtime);
		data->size_high = (uint32_t)((uint64_t)st.st_size >> 32);
		data->size_low = (uint32_t)st.st_size;
	}
	free(path);
	return r == 0 ? 1 : fail();
}

BOOL GetFileAttributesExW(const WCHAR *name, int level, struct attribute_data *data)
{
	return read_attributes(name, data);
}

/* A search that finds the one entry named, as FillAttributeInfo uses it. */
intptr_t FindFirstFileW(const WCHAR *name, struct find_data *data)
{
	const WCHAR *base = name;
	int i;
	memset(data, 0, sizeof *data);
	if (!read_attributes(name, &data->a))
		return -1;
	for (const WCHAR *w = name; *w; w++)
		if (*w == '/' || *w == '\\')
			base = w + 1;
	for (i = 0; i < 259 && base[i]; i++)
		data->name[i] = base[i];
	return 1;
}

BOOL FindClose(intptr_t handle)
{
	return handle == 1;
}
