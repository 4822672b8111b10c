/*
 * A stand-in for the Windows service control manager (advapi32.dll) and for kernel32's
 * GetLastError, so that the service installer (007) runs under Mono on Linux. The installer's
 * dllmap config (TORSATRAServiceInstaller.exe.config) maps both DLLs to this library.
 *
 * It exports the ANSI entry points that SLS_ServiceCtlMgr calls and keeps the services it creates
 * in a text file, one line a service: name, display name, start type, binary path and logon
 * account, separated by tabs. The file is $SCM_SERVICES_FILE, or ~/.scm-services when that is
 * not set. Names are compared ignoring case, as Windows does. Failures set the Windows error
 * code that GetLastError returns.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ERROR_ACCESS_DENIED          5
#define ERROR_INVALID_HANDLE         6
#define ERROR_INVALID_PARAMETER      87
#define ERROR_INVALID_NAME           123
#define ERROR_SERVICE_DOES_NOT_EXIST 1060
#define ERROR_SERVICE_EXISTS         1073

#define SERVICE_AUTO_START 2
#define SERVICE_DISABLED   4

/* Handles are small numbers, as the caller reads them with IntPtr.ToInt32: 1 is the manager,
 * 2 and up an opened service (the caller never closes those, so the slots are reused in turn). */
#define SCM_HANDLE ((void *)1)
#define MAX_OPEN   64

static __thread unsigned int last_error;
static char open_names[MAX_OPEN][257];
static unsigned int next_open;

unsigned int GetLastError(void)
{
    return last_error;
}

static void *fail(unsigned int code)
{
    last_error = code;
    return NULL;
}

static const char *services_file(void)
{
    static char path[4096];
    const char *file = getenv("SCM_SERVICES_FILE");
    if (file && *file)
        return file;
    snprintf(path, sizeof path, "%s/.scm-services", getenv("HOME") ? getenv("HOME") : ".");
    return path;
}

/* Whether the file lists name; every other line is copied to out when out is given. */
static int find_service(const char *name, FILE *out)
{
    char line[8192];
    int found = 0;
    size_t len = strlen(name);
    FILE *in = fopen(services_file(), "r");
    if (!in)
        return 0;
    while (fgets(line, sizeof line, in)) {
        if (strncasecmp(line, name, len) == 0 && line[len] == '\t')
            found = 1;
        else if (out)
            fputs(line, out);
    }
    fclose(in);
    return found;
}

void *OpenSCManagerA(const char *machine, const char *database, int access)
{
    return SCM_HANDLE;
}

void *OpenServiceA(void *scm, const char *name, int access)
{
    unsigned int slot;
    if (scm != SCM_HANDLE)
        return fail(ERROR_INVALID_HANDLE);
    if (!name || !find_service(name, NULL))
        return fail(ERROR_SERVICE_DOES_NOT_EXIST);
    slot = next_open++ % MAX_OPEN;
    snprintf(open_names[slot], sizeof open_names[slot], "%s", name);
    return (void *)(size_t)(slot + 2);
}

void *CreateServiceA(void *scm, const char *name, const char *display, int access, int type,
                     int start, int error_control, const char *path, const char *group,
                     void *tag_id, const char *dependencies, const char *logon,
                     const char *password)
{
    FILE *f;
    if (scm != SCM_HANDLE)
        return fail(ERROR_INVALID_HANDLE);
    if (!name || !*name || strlen(name) > 256 || strpbrk(name, "/\\\t\n"))
        return fail(ERROR_INVALID_NAME);
    /* an own-process service cannot start at boot or system start */
    if (!path || !*path || start < SERVICE_AUTO_START || start > SERVICE_DISABLED)
        return fail(ERROR_INVALID_PARAMETER);
    if (find_service(name, NULL))
        return fail(ERROR_SERVICE_EXISTS);
    f = fopen(services_file(), "a");
    if (!f)
        return fail(ERROR_ACCESS_DENIED);
    fprintf(f, "%s\t%s\t%d\t%s\t%s\n", name, display ? display : name, start, path,
            logon ? logon : "LocalSystem");
    fclose(f);
    return OpenServiceA(scm, name, access);
}

int DeleteService(void *service)
{
    size_t slot = (size_t)service - 2;
    char tmp[4200];
    FILE *out;
    if (slot >= MAX_OPEN || !open_names[slot][0]) {
        last_error = ERROR_INVALID_HANDLE;
        return 0;
    }
    snprintf(tmp, sizeof tmp, "%s.tmp", services_file());
    out = fopen(tmp, "w");
    if (!out) {
        last_error = ERROR_ACCESS_DENIED;
        return 0;
    }
    if (!find_service(open_names[slot], out)) {
        fclose(out);
        remove(tmp);
        last_error = ERROR_SERVICE_DOES_NOT_EXIST;
        return 0;
    }
    fclose(out);
    rename(tmp, services_file());
    return 1;
}

int CloseServiceHandle(void *handle)
{
    size_t slot = (size_t)handle - 2;
    if (handle == SCM_HANDLE)
        return 1;
    if (slot >= MAX_OPEN) {
        last_error = ERROR_INVALID_HANDLE;
        return 0;
    }
    open_names[slot][0] = 0;
    return 1;
}
