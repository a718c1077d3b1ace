/*
 * Stand-in for shell32.dll, which Linux lacks: a small native library that exports only
 * CommandLineToArgvW, the one entry point that DentalConfig's CommandLineUtils calls. It splits a
 * UTF-16 command line by Windows' documented rules. The pointer array and all the strings share
 * one malloc block, so the caller's single Marshal.FreeHGlobal (free here) releases everything.
 * On failure it returns NULL, and errno is what the caller's Win32Exception reports.
 */
#include <stdint.h>
#include <stdlib.h>

static int IsBlank(uint16_t c)
{
    return c == ' ' || c == '\t';
}

uint16_t **CommandLineToArgvW(const uint16_t *cmdLine, int *numArgs)
{
    size_t len = 0;
    while (cmdLine[len])
        len++;

    // Every argument after the first takes at least one character, and every character written
    // takes at least one, so len + 1 pointers and 2 * len + 1 characters always suffice.
    uint16_t **argv = malloc((len + 1) * sizeof(uint16_t *) + (2 * len + 1) * sizeof(uint16_t));
    if (argv == NULL)
        return NULL;
    uint16_t *out = (uint16_t *)(argv + len + 1);
    const uint16_t *p = cmdLine;
    int argc = 0;

    // The program name runs to the next quote if it begins with one, else to the first blank;
    // a line that begins with a blank gives an empty one.
    argv[argc++] = out;
    if (*p == '"')
    {
        for (p++; *p && *p != '"'; p++)
            *out++ = *p;
        if (*p)
            p++;
    }
    else
    {
        for (; *p && !IsBlank(*p); p++)
            *out++ = *p;
    }
    *out++ = 0;

    for (;;)
    {
        while (IsBlank(*p))
            p++;
        if (!*p)
            break;

        argv[argc++] = out;
        int inQuotes = 0;
        while (*p && (inQuotes || !IsBlank(*p)))
        {
            if (*p == '\\')
            {
                size_t slashes = 0;
                for (; *p == '\\'; p++)
                    slashes++;
                // Before a quote, 2n backslashes give n and the quote toggles the mode; 2n+1 give
                // n and a literal quote. Elsewhere backslashes are literal.
                size_t kept = *p == '"' ? slashes / 2 : slashes;
                while (kept--)
                    *out++ = '\\';
                if (*p == '"' && slashes % 2)
                    *out++ = *p++;
            }
            else if (*p == '"')
            {
                inQuotes = !inQuotes;
                p++;
            }
            else
            {
                *out++ = *p++;
            }
        }
        *out++ = 0;
    }

    *numArgs = argc;
    return argv;
}
