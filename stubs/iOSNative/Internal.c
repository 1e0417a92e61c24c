/* Stand-in for the iOS player's native plug-in ("__Internal"): the switches the device keeps for the app, set
   through standin_setBBAdState, and the rest flag that the app allows or not. Only the calls the code makes that
   this machine can answer are here. */
#include <stdlib.h>
#include <string.h>

#define MAX_SWITCHES 64

static char *keys[MAX_SWITCHES];
static char *values[MAX_SWITCHES];
static int count;
static int allowToRest = -1;

static char *copy(const char *s)
{
    char *c = malloc(strlen(s) + 1);
    strcpy(c, s);
    return c;
}

void standin_setBBAdState(const char *key, const char *value)
{
    for (int i = 0; i < count; i++)
        if (strcmp(keys[i], key) == 0) { free(values[i]); values[i] = copy(value); return; }
    if (count == MAX_SWITCHES) return;
    keys[count] = copy(key);
    values[count++] = copy(value);
}

/* the caller frees the answer; an unknown switch answers nothing */
char *_getBBAdStateForKey(const char *key)
{
    for (int i = 0; i < count; i++)
        if (strcmp(keys[i], key) == 0) return copy(values[i]);
    return NULL;
}

void _isAllowToRest(int value) { allowToRest = value; }

int standin_isAllowToRest(void) { return allowToRest; }
