/*
 * Stand-in for the two Windows kernel32 profile functions that src/Ini/IniFile.cs declares,
 * so that IniFile works under Mono on Linux, which loads this file as libkernel32.so from
 * LD_LIBRARY_PATH. Build: gcc -shared -fPIC -o stubs/libkernel32.so stubs/kernel32.c
 * "[section]" and "key=value" lines; names compare without case; blanks around names and
 * values are ignored. A backslash in the file name is a separator, as on Windows.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static FILE *open_profile(const char *fileName, const char *mode)
{
    char path[4096];
    size_t i;
    for (i = 0; fileName[i] != '\0' && i < sizeof path - 1; i++)
    {
        path[i] = fileName[i] == '\\' ? '/' : fileName[i];
    }
    path[i] = '\0';
    return fopen(path, mode);
}

static char *trim(char *s)
{
    char *end = s + strlen(s);
    while (isspace((unsigned char)*s))
    {
        s++;
    }
    while (end > s && isspace((unsigned char)end[-1]))
    {
        *--end = '\0';
    }
    return s;
}

/* Returns the trimmed section name of a "[section]" line, or NULL for any other line. */
static char *section_name(char *line)
{
    char *s = trim(line);
    size_t n = strlen(s);
    if (n < 2 || s[0] != '[' || s[n - 1] != ']')
    {
        return NULL;
    }
    s[n - 1] = '\0';
    return trim(s + 1);
}

/* For a "key=value" line, compares the key and returns the trimmed value when it matches. */
static char *key_value(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (eq == NULL)
    {
        return NULL;
    }
    *eq = '\0';
    return strcasecmp(trim(line), key) == 0 ? trim(eq + 1) : NULL;
}

static char *read_all(const char *fileName)
{
    FILE *f = open_profile(fileName, "rb");
    char *text;
    long size = 0;
    if (f != NULL && fseek(f, 0, SEEK_END) == 0)
    {
        size = ftell(f);
        rewind(f);
    }
    text = calloc((size_t)size + 1, 1);
    if (f != NULL)
    {
        size = (long)fread(text, 1, (size_t)size, f);
        text[size] = '\0';
        fclose(f);
    }
    return text;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *retVal, int size, const char *fileName)
{
    char *text = read_all(fileName);
    char *line = text;
    const char *found = def;
    int inSection = 0;
    int n;
    while (line != NULL && found == def)
    {
        char *next = strchr(line, '\n');
        char *name, *value;
        if (next != NULL)
        {
            *next++ = '\0';
        }
        if ((name = section_name(line)) != NULL)
        {
            inSection = strcasecmp(name, section) == 0;
        }
        else if (inSection && (value = key_value(line, key)) != NULL)
        {
            found = value;
        }
        line = next;
    }
    n = 0;
    if (size > 0)
    {
        n = (int)strlen(found);
        if (n > size - 1)
        {
            n = size - 1;
        }
        memcpy(retVal, found, (size_t)n);
        retVal[n] = '\0';
    }
    free(text);
    return n;
}

long long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *fileName)
{
    char *text = read_all(fileName);
    char *line = text;
    FILE *f = open_profile(fileName, "w");
    int inSection = 0, sectionSeen = 0, written = 0;
    if (f == NULL)
    {
        free(text);
        return 0;
    }
    while (line != NULL && *line != '\0')
    {
        char *next = strchr(line, '\n');
        char *copy, *name;
        if (next != NULL)
        {
            *next++ = '\0';
        }
        copy = strdup(line);
        name = section_name(copy);
        if (name != NULL)
        {
            if (inSection && !written)
            {
                fprintf(f, "%s=%s\n", key, value);
                written = 1;
            }
            inSection = strcasecmp(name, section) == 0;
            sectionSeen |= inSection;
        }
        if (inSection && !written && name == NULL && key_value(copy, key) != NULL)
        {
            fprintf(f, "%s=%s\n", key, value);
            written = 1;
        }
        else
        {
            fprintf(f, "%s\n", line);
        }
        free(copy);
        line = next;
    }
    if (!written)
    {
        if (!sectionSeen)
        {
            fprintf(f, "[%s]\n", section);
        }
        fprintf(f, "%s=%s\n", key, value);
    }
    fclose(f);
    free(text);
    return 1;
}
