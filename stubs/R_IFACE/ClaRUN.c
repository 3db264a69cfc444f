/*
 * Stand-in for ClaRUN.dll, the Clarion runtime that R_IFACE.dll runs on. ZenlavoApi attaches
 * each calling thread to it (AttachThreadToClarion) before calling R_IFACE; the stand-in keeps
 * that per thread, and the R_IFACE stand-in asks it (ClaRUN_ThreadAttached) before it answers.
 * Built by the Makefile beside it into bin/libClaRUN.so, which Mono loads for "ClaRUN.dll".
 */
static __thread int attached;

void AttachThreadToClarion(int attach)
{
    attached = attach != 0;
}

int ClaRUN_ThreadAttached(void)
{
    return attached;
}
