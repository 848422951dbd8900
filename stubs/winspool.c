/* Stand-in for Windows' winspool.drv: SetDefaultPrinter makes the named CUPS printer the default
 * (through cupsSetDests, as lpoptions -d does), for islemler.yaziciislemleri.yaziciAyarla under Mono,
 * which finds it as libwinspool.drv.so. An unknown name changes nothing and returns 0. */
#include <string.h>

typedef struct
{
    char *name, *instance;
    int is_default;
    int num_options;
    void *options;
} cups_dest_t;

int cupsGetDests(cups_dest_t **dests);
int cupsSetDests(int num_dests, cups_dest_t *dests);
void cupsFreeDests(int num_dests, cups_dest_t *dests);

int SetDefaultPrinter(const char *name)
{
    cups_dest_t *dests;
    int count = cupsGetDests(&dests), found = 0;
    for (int i = 0; i < count; i++)
    {
        dests[i].is_default = !dests[i].instance && strcmp(dests[i].name, name) == 0;
        found |= dests[i].is_default;
    }
    if (found)
        cupsSetDests(count, dests);
    cupsFreeDests(count, dests);
    return found;
}
