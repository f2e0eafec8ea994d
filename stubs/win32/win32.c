/* Stand-in for the Windows DLLs MSVCR80, KERNEL32, SHLWAPI, USER32, GDI32 and VCSPlayList that
 * SceneCutEditor calls through P/Invoke; App.config maps them to this library. It holds only the
 * entry points the program calls (none of VCSPlayList's yet), with Windows semantics: wide
 * strings are UTF-16, new/malloc hand out zeroed memory below 2 GB (the program keeps pointers
 * in 32-bit ints), the resource functions read the .rsrc section of a real PE file. Names glibc
 * also defines get a w32_ prefix and App.config routes them with <dllentry>. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <time.h>
#include <unistd.h>

#ifndef MAP_32BIT
#define MAP_32BIT 0
#endif
#define EINVAL 22
#define ERANGE 34

typedef uint16_t wchar;

/* Memory below 2 GB: one mapping per block, its length kept in the 16 bytes before it. Also
 * operator new (??2@YAPAXI@Z) and operator delete (??3@YAXPAX@Z). */
static char *low_hint = (char *)0x10000000;

void *w32_malloc(uint32_t n)
{
	size_t len = (size_t)n + 16;
	char *p = mmap(low_hint, len, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
	if (p == MAP_FAILED)
		return NULL;
	low_hint = p + ((len + 0xffff) & ~(size_t)0xffff);
	*(size_t *)p = len;
	return p + 16;
}

void w32_free(void *p)
{
	if (p != NULL)
		munmap((char *)p - 16, *(size_t *)((char *)p - 16));
}

void *w32_memset(void *dst, int c, uint32_t n)
{
	return memset(dst, c, n);
}

void *w32_memcpy(void *dst, const void *src, uint32_t n)
{
	return memcpy(dst, src, n);
}

uint32_t w32_wcslen(const wchar *s)
{
	uint32_t n = 0;
	while (s[n])
		n++;
	return n;
}

wchar *w32_wcscpy(wchar *dst, const wchar *src)
{
	uint32_t i = 0;
	while ((dst[i] = src[i]) != 0)
		i++;
	return dst;
}

wchar *w32_wcschr(const wchar *s, wchar c)
{
	for (;; s++) {
		if (*s == c)
			return (wchar *)s;
		if (*s == 0)
			return NULL;
	}
}

wchar *w32_wcsrchr(const wchar *s, wchar c)
{
	const wchar *last = NULL;
	for (;; s++) {
		if (*s == c)
			last = s;
		if (*s == 0)
			return (wchar *)last;
	}
}

/* The _s copies: EINVAL for a missing buffer, ERANGE (and an empty dst) when the text and its
 * terminator do not fit in size elements. */
int wcsncpy_s(wchar *dst, uint32_t size, const wchar *src, uint32_t count)
{
	uint32_t n = 0;
	if (dst == NULL || size == 0)
		return EINVAL;
	if (src == NULL) {
		dst[0] = 0;
		return EINVAL;
	}
	while (n < count && src[n])
		n++;
	if (n >= size) {
		dst[0] = 0;
		return ERANGE;
	}
	for (uint32_t i = 0; i < n; i++)
		dst[i] = src[i];
	dst[n] = 0;
	return 0;
}

int wcscpy_s(wchar *dst, uint32_t size, const wchar *src)
{
	return wcsncpy_s(dst, size, src, UINT32_MAX);
}

int strcpy_s(char *dst, uint32_t size, const char *src)
{
	uint32_t n = 0;
	if (dst == NULL || size == 0)
		return EINVAL;
	if (src == NULL) {
		dst[0] = 0;
		return EINVAL;
	}
	while (src[n])
		n++;
	if (n >= size) {
		dst[0] = 0;
		return ERANGE;
	}
	for (uint32_t i = 0; i <= n; i++)
		dst[i] = src[i];
	return 0;
}

int _wtoi(const wchar *s)
{
	int sign = 1, v = 0;
	while (*s == ' ' || (*s >= '\t' && *s <= '\r'))
		s++;
	if (*s == '-' || *s == '+')
		sign = *s++ == '-' ? -1 : 1;
	while (*s >= '0' && *s <= '9')
		v = v * 10 + (*s++ - '0');
	return sign * v;
}

/* Every code page converts to UTF-8; an unpaired surrogate becomes U+FFFD. cch -1 counts the
 * terminator. cb 0 asks for the size; a buffer too small gives 0 and is left untouched. */
static int utf8(const wchar *src, int cch, char *dst)
{
	int len = 0;
	for (int i = 0; i < cch; i++) {
		uint32_t c = src[i];
		char b[4];
		int n;
		if (c >= 0xd800 && c < 0xdc00 && i + 1 < cch && src[i + 1] >= 0xdc00 && src[i + 1] < 0xe000)
			c = 0x10000 + ((c - 0xd800) << 10) + (src[++i] - 0xdc00);
		else if (c >= 0xd800 && c < 0xe000)
			c = 0xfffd;
		if (c < 0x80) {
			b[0] = (char)c;
			n = 1;
		} else if (c < 0x800) {
			b[0] = (char)(0xc0 | c >> 6);
			b[1] = (char)(0x80 | (c & 0x3f));
			n = 2;
		} else if (c < 0x10000) {
			b[0] = (char)(0xe0 | c >> 12);
			b[1] = (char)(0x80 | (c >> 6 & 0x3f));
			b[2] = (char)(0x80 | (c & 0x3f));
			n = 3;
		} else {
			b[0] = (char)(0xf0 | c >> 18);
			b[1] = (char)(0x80 | (c >> 12 & 0x3f));
			b[2] = (char)(0x80 | (c >> 6 & 0x3f));
			b[3] = (char)(0x80 | (c & 0x3f));
			n = 4;
		}
		for (int k = 0; k < n; k++, len++)
			if (dst != NULL)
				dst[len] = b[k];
	}
	return len;
}

int WideCharToMultiByte(uint32_t cp, uint32_t flags, const wchar *src, int cch, char *dst, int cb,
			const char *defchar, int *useddef)
{
	int len;
	if (cch == -1)
		cch = (int)w32_wcslen(src) + 1;
	len = utf8(src, cch, NULL);
	if (cb == 0)
		return len;
	if (len > cb)
		return 0;
	return utf8(src, cch, dst);
}

/* A path with '\' separators, as UTF-8 with '/'; the caller frees it. */
static char *unix_path(const wchar *path)
{
	int len = utf8(path, (int)w32_wcslen(path) + 1, NULL);
	char *p = malloc((size_t)len);
	utf8(path, (int)w32_wcslen(path) + 1, p);
	for (int i = 0; i < len; i++)
		if (p[i] == '\\')
			p[i] = '/';
	return p;
}

int DeleteFileW(const wchar *path)
{
	char *p = unix_path(path);
	int ok = unlink(p) == 0;
	free(p);
	return ok;
}

void Sleep(uint32_t ms)
{
	struct timespec t = { ms / 1000, (long)(ms % 1000) * 1000000 };
	nanosleep(&t, NULL);
}

/* USER32: the window addressed belongs to the parent program, which is not here. */
int PostMessageW(void *hwnd, uint32_t msg, uint32_t wparam, int lparam)
{
	return 1;
}

/* GDI32: an HBITMAP from Bitmap.GetHbitmap on Mono is a libgdiplus image. */
int DeleteObject(void *obj)
{
	static int (*dispose)(void *);
	if (dispose == NULL)
		dispose = (int (*)(void *))dlsym(dlopen("libgdiplus.so", RTLD_LAZY), "GdipDisposeImage");
	return dispose(obj) == 0;
}

/* Modules: the PE file laid out at its section addresses in low memory; the handle is its base. */
static char *modules[16];

static uint32_t u32(const char *p)
{
	return *(const uint32_t *)p;
}

void *LoadLibraryExW(const wchar *path, void *file, uint32_t flags)
{
	char *name = unix_path(path), *data, *image = NULL, *pe, *sec;
	FILE *f = fopen(name, "rb");
	long size;
	free(name);
	if (f == NULL)
		return NULL;
	fseek(f, 0, SEEK_END);
	size = ftell(f);
	fseek(f, 0, SEEK_SET);
	data = malloc((size_t)size);
	if (fread(data, 1, (size_t)size, f) == (size_t)size && size > 0x40 && data[0] == 'M' && data[1] == 'Z') {
		pe = data + u32(data + 0x3c);
		sec = pe + 24 + *(uint16_t *)(pe + 20);
		image = w32_malloc(u32(pe + 24 + 56));
		memcpy(image, data, u32(pe + 24 + 60));
		for (int i = 0; i < *(uint16_t *)(pe + 6); i++, sec += 40)
			memcpy(image + u32(sec + 12), data + u32(sec + 20), u32(sec + 16));
		for (int i = 0; i < 16; i++)
			if (modules[i] == NULL) {
				modules[i] = image;
				break;
			}
	}
	fclose(f);
	free(data);
	return image;
}

void *LoadLibraryW(const wchar *path)
{
	return LoadLibraryExW(path, NULL, 0);
}

int FreeLibrary(void *module)
{
	for (int i = 0; i < 16; i++)
		if (module != NULL && modules[i] == module) {
			modules[i] = NULL;
			w32_free(module);
			return 1;
		}
	return 0;
}

/* The child of a resource directory for an id, or for a name (the .rsrc holds names in
 * upper case, as FindResource compares them); 0 if none. */
static uint32_t find_entry(const char *rsrc, uint32_t dir, const wchar *key)
{
	const char *d = rsrc + dir;
	int n = *(const uint16_t *)(d + 12) + *(const uint16_t *)(d + 14);
	for (int i = 0; i < n; i++) {
		uint32_t name = u32(d + 16 + 8 * i);
		if ((uintptr_t)key < 0x10000) {
			if (name != (uintptr_t)key)
				continue;
		} else {
			const wchar *s = (const wchar *)(rsrc + (name & 0x7fffffff));
			int k = 0;
			if (!(name & 0x80000000))
				continue;
			while (k < s[0] && key[k] && (key[k] >= 'a' && key[k] <= 'z' ? key[k] - 32 : key[k]) == s[1 + k])
				k++;
			if (k != s[0] || key[k])
				continue;
		}
		return u32(d + 20 + 8 * i) & 0x7fffffff;
	}
	return 0;
}

void *FindResourceW(char *module, const wchar *name, const wchar *type)
{
	char *pe = module + u32(module + 0x3c);
	char *rsrc = module + u32(pe + 24 + (*(uint16_t *)(pe + 24) == 0x20b ? 112 : 96) + 2 * 8);
	uint32_t dir = find_entry(rsrc, 0, type);
	if (dir != 0)
		dir = find_entry(rsrc, dir, name);
	if (dir == 0)
		return NULL;
	return rsrc + (u32(rsrc + dir + 20) & 0x7fffffff); /* first language */
}

void *LoadResource(char *module, void *res)
{
	return res == NULL ? NULL : module + u32(res);
}

void *LockResource(void *data)
{
	return data;
}

uint32_t SizeofResource(char *module, void *res)
{
	return res == NULL ? 0 : u32((char *)res + 4);
}

/* RT_STRING block id/16+1 holds 16 counted strings. A zero max hands out a read-only pointer. */
int LoadStringW(char *module, uint32_t id, wchar *buf, int max)
{
	wchar *s = LoadResource(module, FindResourceW(module, (wchar *)(uintptr_t)(id / 16 + 1), (wchar *)6));
	int len;
	if (max > 0)
		buf[0] = 0;
	if (s == NULL)
		return 0;
	for (uint32_t i = 0; i < id % 16; i++)
		s += 1 + s[0];
	len = s[0];
	if (max == 0) {
		*(wchar **)buf = s + 1;
		return len;
	}
	if (len > max - 1)
		len = max - 1;
	for (int i = 0; i < len; i++)
		buf[i] = s[1 + i];
	buf[len] = 0;
	return len;
}
