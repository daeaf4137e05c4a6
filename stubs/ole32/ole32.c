/*
 * Stand-in for Windows' COM activation (ole32), which this machine lacks. Mono creates a [ComImport] class
 * through CoCreateInstance from a native library named ole32, found through LD_LIBRARY_PATH. This one knows a
 * single class, the Windows Shell's ApplicationAssociationRegistration: it hands out an object whose
 * QueryInterface answers IUnknown and IApplicationAssociationRegistration, and whose AddRef and Release count
 * references, freeing it at the last Release. Any other class is REGDB_E_CLASSNOTREG, any other interface
 * E_NOINTERFACE. The object has no other methods: the library declares none.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;

typedef struct
{
    uint32_t data1;
    uint16_t data2;
    uint16_t data3;
    uint8_t data4[8];
} GUID;

#define S_OK ((HRESULT) 0)
#define E_NOINTERFACE ((HRESULT) 0x80004002)
#define E_OUTOFMEMORY ((HRESULT) 0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT) 0x80040154)

static const GUID CLSID_ApplicationAssociationRegistration =
    { 0x591209C7, 0x767B, 0x42B2, { 0x9F, 0xBA, 0x44, 0xEE, 0x46, 0x15, 0xF2, 0xC7 } };
static const GUID IID_IUnknown =
    { 0x00000000, 0x0000, 0x0000, { 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 } };
static const GUID IID_IApplicationAssociationRegistration =
    { 0x4E530B0A, 0xE611, 0x4C77, { 0xA3, 0xAC, 0x90, 0x31, 0xD0, 0x22, 0x28, 0x1B } };

typedef struct Object Object;

typedef struct
{
    HRESULT (*QueryInterface)(Object *self, const GUID *iid, void **result);
    uint32_t (*AddRef)(Object *self);
    uint32_t (*Release)(Object *self);
} ObjectVtbl;

struct Object
{
    const ObjectVtbl *vtbl;
    uint32_t references;
};

static int same_guid(const GUID *a, const GUID *b)
{
    return memcmp(a, b, sizeof(GUID)) == 0;
}

static uint32_t object_add_ref(Object *self)
{
    return __atomic_add_fetch(&self->references, 1, __ATOMIC_SEQ_CST);
}

static uint32_t object_release(Object *self)
{
    uint32_t references = __atomic_sub_fetch(&self->references, 1, __ATOMIC_SEQ_CST);
    if (references == 0)
    {
        free(self);
    }
    return references;
}

static HRESULT object_query_interface(Object *self, const GUID *iid, void **result)
{
    if (!same_guid(iid, &IID_IUnknown) && !same_guid(iid, &IID_IApplicationAssociationRegistration))
    {
        *result = NULL;
        return E_NOINTERFACE;
    }
    object_add_ref(self);
    *result = self;
    return S_OK;
}

static const ObjectVtbl object_vtbl = { object_query_interface, object_add_ref, object_release };

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **result)
{
    Object *object;
    HRESULT hr;

    (void) outer;
    (void) context;
    *result = NULL;
    if (!same_guid(clsid, &CLSID_ApplicationAssociationRegistration))
    {
        return REGDB_E_CLASSNOTREG;
    }
    object = malloc(sizeof(Object));
    if (object == NULL)
    {
        return E_OUTOFMEMORY;
    }
    object->vtbl = &object_vtbl;
    object->references = 1;
    hr = object_query_interface(object, iid, result);
    object_release(object);
    return hr;
}
