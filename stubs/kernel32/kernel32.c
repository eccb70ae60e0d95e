/* Stand-in for Windows' kernel32 INI functions that IniFile calls through DllImport("kernel32"):
   GetPrivateProfileString and WritePrivateProfileString, built by gcc to libkernel32.so,
   which Mono finds beside the assembly. Sections and keys match without regard to case,
   values are trimmed, a missing key answers the default, and a write creates the file,
   the section and the key or updates the key in place. */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

/* Reads the file's lines; a file that cannot be read has none. */
static char **read_lines(const char *path, int *count)
{
    char **lines = NULL, *line = NULL;
    size_t cap = 0;
    FILE *f = fopen(path, "r");
    *count = 0;
    if (!f)
        return NULL;
    while (getline(&line, &cap, f) >= 0)
    {
        line[strcspn(line, "\r\n")] = 0;
        lines = realloc(lines, (*count + 1) * sizeof(char *));
        lines[(*count)++] = strdup(line);
    }
    free(line);
    fclose(f);
    return lines;
}

/* Tells whether a line opens a section (1 when it is the named one), or holds the named key. */
static int is_section(const char *line, const char *section, int *match)
{
    char *copy = strdup(line), *s = trim(copy), *e;
    int result = *s == '[' && (e = strchr(s, ']')) != NULL;
    if (result)
    {
        *e = 0;
        *match = strcasecmp(trim(s + 1), section) == 0;
    }
    free(copy);
    return result;
}

static char *key_value(const char *line, const char *key)
{
    char *copy = strdup(line), *e = strchr(copy, '='), *value = NULL;
    if (e && *trim(copy) != ';')
    {
        *e = 0;
        if (strcasecmp(trim(copy), key) == 0)
            value = strdup(trim(e + 1));
    }
    free(copy);
    return value;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    int count, i, in_section = 0;
    char **lines = read_lines(path, &count), *value = NULL;
    for (i = 0; i < count; i++)
    {
        if (!is_section(lines[i], section, &in_section) && in_section && !value)
            value = key_value(lines[i], key);
        free(lines[i]);
    }
    free(lines);
    if (size <= 0)
        return 0;
    strncpy(ret, value ? value : (def ? def : ""), size - 1);
    ret[size - 1] = 0;
    free(value);
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    int count, i, in_section = 0, found = -1, insert = -1;
    char **lines = read_lines(path, &count), *value;
    FILE *f;
    for (i = 0; i < count; i++)
    {
        if (is_section(lines[i], section, &in_section))
        {
            if (in_section && insert < 0)
                insert = i + 1;
        }
        else if (in_section && found < 0 && *lines[i] && (value = key_value(lines[i], key)) != NULL)
        {
            found = i;
            free(value);
        }
        else if (in_section && found < 0 && insert >= 0 && *lines[i])
            insert = i + 1;
    }
    f = fopen(path, "w");
    for (i = 0; f && i < count; i++)
    {
        if (i == found)
            fprintf(f, "%s=%s\n", key, val);
        else
            fprintf(f, "%s\n", lines[i]);
        if (found < 0 && i + 1 == insert)
            fprintf(f, "%s=%s\n", key, val);
        free(lines[i]);
    }
    if (f && insert < 0)
        fprintf(f, "[%s]\n%s=%s\n", section, key, val);
    free(lines);
    return f && fclose(f) == 0;
}
