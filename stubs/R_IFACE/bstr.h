/*
 * BSTR helpers shared by the R_IFACE and ClaRUN stand-ins (see R_IFACE.c).
 * A BSTR points at UTF-16 text, with its length in bytes in the 4 bytes before it and a 0
 * character after it. On Linux Mono marshals BSTRs with its own emulation of SysAllocString:
 * it reads the length from that prefix and frees a returned BSTR with free(bstr - 4), so a
 * BSTR handed back to Mono is allocated here with malloc in that layout.
 */
#ifndef ZENLAVO_STUB_BSTR_H
#define ZENLAVO_STUB_BSTR_H

#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t *BSTR;

static uint32_t bstr_len(const BSTR s)
{
    return s ? ((const uint32_t *)s)[-1] / 2 : 0;
}

/* Appends ASCII text or UTF-16 text (len characters) to buf at *pos. */
static void put_ascii(uint16_t *buf, uint32_t *pos, const char *text)
{
    while (*text) buf[(*pos)++] = (unsigned char)*text++;
}

static void put_utf16(uint16_t *buf, uint32_t *pos, const uint16_t *text, uint32_t len)
{
    memcpy(buf + *pos, text, len * 2);
    *pos += len;
}

/* A new BSTR holding len characters of text. */
static BSTR bstr_alloc(const uint16_t *text, uint32_t len)
{
    uint32_t *block = malloc(4 + (len + 1) * 2);
    if (!block) return NULL;
    block[0] = len * 2;
    BSTR s = (BSTR)(block + 1);
    memcpy(s, text, len * 2);
    s[len] = 0;
    return s;
}

#endif
