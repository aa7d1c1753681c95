/*
 * Stand-in for Windows Error Reporting's WerRegisterCustomMetadata (kernel32), which a crash
 * report carries as key/value pairs. Here the pairs are kept in this process's table, with the
 * limits Windows sets: 8 pairs, keys of at most 64 and values of at most 128 UTF-16 units.
 */
#include <stdint.h>
#include <string.h>

#define MAX_PAIRS 8
#define MAX_KEY 64
#define MAX_VALUE 128
#define S_OK 0
#define E_INVALIDARG ((int32_t)0x80070057)
#define E_OUTOFMEMORY ((int32_t)0x8007000E)

static uint16_t keys[MAX_PAIRS][MAX_KEY + 1];
static uint16_t values[MAX_PAIRS][MAX_VALUE + 1];
static int count;

static size_t length(const uint16_t *text, size_t limit)
{
    size_t n = 0;
    while (n <= limit && text[n] != 0)
    {
        n++;
    }
    return n;
}

int32_t WerRegisterCustomMetadata(const uint16_t *key, const uint16_t *value)
{
    if (key == NULL || value == NULL)
    {
        return E_INVALIDARG;
    }
    size_t keyLength = length(key, MAX_KEY);
    size_t valueLength = length(value, MAX_VALUE);
    if (keyLength == 0 || keyLength > MAX_KEY || valueLength > MAX_VALUE)
    {
        return E_INVALIDARG;
    }

    int slot = 0;
    while (slot < count && memcmp(keys[slot], key, (keyLength + 1) * sizeof(uint16_t)) != 0)
    {
        slot++;
    }
    if (slot == MAX_PAIRS)
    {
        return E_OUTOFMEMORY;
    }
    if (slot == count)
    {
        memcpy(keys[slot], key, (keyLength + 1) * sizeof(uint16_t));
        count++;
    }
    memcpy(values[slot], value, (valueLength + 1) * sizeof(uint16_t));
    return S_OK;
}
