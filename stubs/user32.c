/* Stand-in for Windows' USER32: the window manager's system menu isn't here. Each entry point
 * that SystemMenu calls writes its call and arguments to standard error and answers as Windows
 * does on success. Built into libUSER32.so beside ihmp.exe by src/Ihmp.csproj. */
#include <stdio.h>
#include <stdint.h>

/* Writes a UTF-16 string (CharSet.Unicode) as UTF-8. */
static void put_utf16(const uint16_t *s)
{
    if (s == NULL) { fputs("(null)", stderr); return; }
    for (; *s; s++) {
        unsigned c = *s;
        if (c < 0x80) fputc(c, stderr);
        else if (c < 0x800) { fputc(0xC0 | (c >> 6), stderr); fputc(0x80 | (c & 0x3F), stderr); }
        else { fputc(0xE0 | (c >> 12), stderr); fputc(0x80 | ((c >> 6) & 0x3F), stderr); fputc(0x80 | (c & 0x3F), stderr); }
    }
}

static void put_item(const uint16_t *item)
{
    fputs(", item=\"", stderr);
    put_utf16(item);
    fputs("\")\n", stderr);
}

void *GetSystemMenu(void *window, int reset)
{
    fprintf(stderr, "USER32 GetSystemMenu(window=%p, reset=%d)\n", window, reset);
    return (void *)1;
}

int AppendMenuW(void *menu, int flags, int id, const uint16_t *item)
{
    fprintf(stderr, "USER32 AppendMenuW(menu=%p, flags=0x%x, id=%d", menu, flags, id);
    put_item(item);
    return 1;
}

int InsertMenuW(void *menu, int position, int flags, int id, const uint16_t *item)
{
    fprintf(stderr, "USER32 InsertMenuW(menu=%p, position=%d, flags=0x%x, id=%d", menu, position, flags, id);
    put_item(item);
    return 1;
}

int RemoveMenu(void *menu, int position, int flags)
{
    fprintf(stderr, "USER32 RemoveMenu(menu=%p, position=%d, flags=0x%x)\n", menu, position, flags);
    return 1;
}

int ModifyMenuW(void *menu, int position, int flags, int id, const uint16_t *item)
{
    fprintf(stderr, "USER32 ModifyMenuW(menu=%p, position=%d, flags=0x%x, id=%d", menu, position, flags, id);
    put_item(item);
    return 1;
}

int CheckMenuItem(void *menu, int id, int flags)
{
    fprintf(stderr, "USER32 CheckMenuItem(menu=%p, id=%d, flags=0x%x)\n", menu, id, flags);
    return 1;
}
