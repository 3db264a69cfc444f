/*
 * Stand-in for R_IFACE.dll, the product's native Windows library of EDI routines that
 * Zenlavo.Core.Api.ZenlavoApi calls (EC_PROCESSDOCS, EC_PROCESSINBOUND850, EC_DIS_TIMEEVENTCODE).
 * That library can't be had here, so these entry points process nothing: each returns, as a BSTR
 * in the layout Mono expects (bstr.h), a message naming the routine, the ZENLAVO folder and the
 * user it was called with, or saying that the calling thread was not attached to ClaRUN first.
 * Built by the Makefile beside it into bin/libR_IFACE.so, which Mono loads for "R_IFACE.dll".
 */
#include "bstr.h"

int ClaRUN_ThreadAttached(void);

static BSTR report(const char *entry, const BSTR zenlavoDir, const BSTR user)
{
    uint32_t dirLen = bstr_len(zenlavoDir), userLen = bstr_len(user), pos = 0;
    uint16_t *buf = malloc((256 + dirLen + userLen) * 2);
    if (!buf) return NULL;
    put_ascii(buf, &pos, entry);
    if (!ClaRUN_ThreadAttached()) {
        put_ascii(buf, &pos, ": the calling thread is not attached to ClaRUN");
    } else {
        put_ascii(buf, &pos, " is not available in this stand-in (ZENLAVO folder \"");
        put_utf16(buf, &pos, zenlavoDir, dirLen);
        put_ascii(buf, &pos, "\", user \"");
        put_utf16(buf, &pos, user, userLen);
        put_ascii(buf, &pos, "\"); nothing was processed");
    }
    BSTR result = bstr_alloc(buf, pos);
    free(buf);
    return result;
}

BSTR EC_PROCESSDOCS(const BSTR zenlavoDir, const BSTR user)
{
    return report("EC_PROCESSDOCS", zenlavoDir, user);
}

BSTR EC_PROCESSINBOUND850(const BSTR zenlavoDir, const BSTR user)
{
    return report("EC_PROCESSINBOUND850", zenlavoDir, user);
}

BSTR EC_DIS_TIMEEVENTCODE(const BSTR zenlavoDir, const BSTR user)
{
    return report("EC_DIS_TIMEEVENTCODE", zenlavoDir, user);
}
