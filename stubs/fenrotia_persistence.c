/*
 * Stand-in for the native persistence-management library, which can't be had here. It is what
 * the non-Windows bindings load (libfenrotia_persistence.so), built by fenrotia_persistence.targets.
 * A scope is one store file, <folder>/<scope>, where the folder is the attribute's
 * persistence_path; a healthy store begins with STORE_HEADER. Status codes are those of
 * LsPmgmtConstants.fenrotia_persistence_status_codes.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum {
    SUCCESS = 0,
    NOT_SUPPORTED = 510003,
    CALLING_ERROR = 510004,
    INVALID_CONTEXT = 510006,
    FILE_NOT_FOUND = 510014,
    INVALID_ATTR_KEY = 510017,
    DEVICE_NOT_SUPPORTED = 510019,
    REPAIR_FAIL = 510027,
    REPAIR_COMPLETE_LOSS = 510028,
    PATH_ACCESS_ERROR = 510032
};

#define STORE_HEADER "fenrotia persistence store 1\n"
#define LAST_ERROR_QUERY "<persistenceQuery query=\"lastErrorInfo\" version=\"1.0\"/>"

typedef struct { char *persistence_path; } attribute;

typedef struct {
    char *folder;
    unsigned session;
    int last_status;
    const char *last_call;
} context;

/* Raised by cleanup: contexts opened in an earlier session are no longer live. */
static unsigned session;

int fenrotia_persistence_attr_new(attribute **attr)
{
    if (!attr) return CALLING_ERROR;
    *attr = calloc(1, sizeof **attr);
    return SUCCESS;
}

int fenrotia_persistence_attr_set(attribute *attr, const char *key, const char *value)
{
    if (!attr) return CALLING_ERROR;
    if (!key || strcmp(key, "persistence_path") != 0) return INVALID_ATTR_KEY;
    free(attr->persistence_path);
    attr->persistence_path = value ? strdup(value) : NULL;
    return SUCCESS;
}

void fenrotia_persistence_attr_delete(attribute *attr)
{
    if (attr) free(attr->persistence_path);
    free(attr);
}

int fenrotia_persistence_context_new(int device, attribute *attr, context **ctx)
{
    if (!ctx) return CALLING_ERROR;
    if (device < 0 || device > 4) return DEVICE_NOT_SUPPORTED;
    *ctx = calloc(1, sizeof **ctx);
    (*ctx)->folder = strdup(attr && attr->persistence_path ? attr->persistence_path : ".");
    (*ctx)->session = session;
    (*ctx)->last_call = "";
    return SUCCESS;
}

int fenrotia_persistence_context_delete(context *ctx)
{
    if (!ctx) return INVALID_CONTEXT;
    free(ctx->folder);
    free(ctx);
    return SUCCESS;
}

static int failed(context *ctx, const char *call, int status)
{
    ctx->last_status = status;
    ctx->last_call = call;
    return status;
}

/* The store file of a scope, malloc'd; NULL for a NULL or empty scope. */
static char *store_path(context *ctx, const char *scope)
{
    if (!scope || !*scope) return NULL;
    char *path = malloc(strlen(ctx->folder) + strlen(scope) + 2);
    sprintf(path, "%s/%s", ctx->folder, scope);
    return path;
}

static int write_header(const char *path)
{
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    fputs(STORE_HEADER, f);
    return fclose(f) == 0;
}

int fenrotia_persistence_reset(context *ctx, const char *scope)
{
    if (!ctx || ctx->session != session) return INVALID_CONTEXT;
    char *path = store_path(ctx, scope);
    if (!path) return failed(ctx, __func__, CALLING_ERROR);
    int written = write_header(path);
    free(path);
    return written ? SUCCESS : failed(ctx, __func__, PATH_ACCESS_ERROR);
}

int fenrotia_persistence_repair(context *ctx, const char *scope)
{
    if (!ctx || ctx->session != session) return INVALID_CONTEXT;
    char *path = store_path(ctx, scope);
    if (!path) return failed(ctx, __func__, CALLING_ERROR);
    FILE *f = fopen(path, "r");
    int status = FILE_NOT_FOUND;
    if (f) {
        char head[sizeof STORE_HEADER] = "";
        size_t n = fread(head, 1, sizeof STORE_HEADER - 1, f);
        fclose(f);
        if (n == sizeof STORE_HEADER - 1 && memcmp(head, STORE_HEADER, n) == 0) status = SUCCESS;
        else status = write_header(path) ? REPAIR_COMPLETE_LOSS : REPAIR_FAIL;
    }
    free(path);
    return status == SUCCESS ? SUCCESS : failed(ctx, __func__, status);
}

int fenrotia_persistence_get_info(context *ctx, const char *scope, const char *query, char **info)
{
    if (!ctx || ctx->session != session) return INVALID_CONTEXT;
    if (!scope || !info) return failed(ctx, __func__, CALLING_ERROR);
    if (!query || strcmp(query, LAST_ERROR_QUERY) != 0) return failed(ctx, __func__, NOT_SUPPORTED);
    const char *format = "<lastErrorInfo version=\"1.0\" status=\"%d\" call=\"%s\"/>";
    int length = snprintf(NULL, 0, format, ctx->last_status, ctx->last_call);
    *info = malloc(length + 1);
    sprintf(*info, format, ctx->last_status, ctx->last_call);
    return SUCCESS;
}

void fenrotia_persistence_free(void *buffer)
{
    free(buffer);
}

void fenrotia_persistence_cleanup(void)
{
    session++;
}
