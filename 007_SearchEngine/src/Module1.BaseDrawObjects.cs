/*
 * Supplies low-level helpers over raw native memory: element-count checks on pointer vectors, a
 * table-driven Base64 encoder and decoder, COM VARIANT and BSTR helpers, and accessors, factories
 * and many empty or constant-returning members for drawing objects such as art text, body text,
 * bitmap, border and calendar objects, plus access to tree node fields. Each helper reads or
 * writes fields at fixed byte offsets from the object pointer, so the offsets must match the
 * native layout exactly, and stored pointers are truncated to 32-bit ints. The factories allocate
 * a fixed-size block, run the type's initializer on it, and free the block only if that
 * initializer throws. Some Set/Get id pairs share one static field across all instances.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

internal unsafe partial class Module1 {
/// <summary>
/// Treats the ints at +16 and +20 as the begin and end of a vector of 4-byte entries; (end - begin)
/// &gt;&gt; 2 is the element count, so the result is true when at least one entry lies between
/// them, e.g. begin 100 and end 108 give 2.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool HasItems(brw_LaxCategory* category) { return ((*(int*)((byte*)category + 20) - *(int*)((byte*)category + 16)) >> 2) != 0; }
[return: MarshalAs(UnmanagedType.U1)]
internal static bool AlwaysTrue(brw_LaxCategory* category) { return true; }
/// <summary>
/// Copies the pointer range [_First, _Last) to _Ptr with memmove, so overlapping source and
/// destination are handled, and returns the address just past the last copied pointer so calls can
/// be chained.
/// </summary>
internal static brw_BrowseItem** CopyItemPointers(Allocator* allocator, brw_BrowseItem** _First, brw_BrowseItem** _Last, brw_BrowseItem** _Ptr) {
    // The byte distance is shifted down to a pointer count and multiplied back, which drops any
    // stray bytes below a whole 4-byte pointer; e.g. 13 bytes become 12.
    uint _Count_bytes = (uint)(((byte*)_Last - (byte*)_First) >> 2) * 4u;
    return (brw_BrowseItem**)((byte*)memmove((void*)_Ptr, (void*)_First, _Count_bytes) + _Count_bytes);
}
/// <summary>
/// Returns the field at +12 of the item; if amhe reports true for that field, aeqz is first run on
/// it with the field at +16 and the int at +24, so the caller always receives the field after that
/// step.
/// </summary>
internal static AtlNativeValue* GetNameBuffer(brw_LaxItem* item) {
    brw_LaxItem* name = (brw_LaxItem*)((byte*)item + 12u);
    if (amhe((AtlStringView*)name)) {
        aeqz(item, (AtlNativeValue*)((byte*)item + 16u), *(int*)((byte*)item + 24u));
    }
    return (AtlNativeValue*)name;
}
/// <summary>
/// Returns the item's own entry count, capped by the limit that aikd gives for this dimension and
/// never below zero; e.g. 5 entries with limit 3 give 3, and a limit of -1 gives 0.
/// </summary>
internal static int ClampedDimensionCount(brw_LaxItem* item, int iDimension) {
    int limit = (int)aikd(aere(item), iDimension);
    // Entry count of the 4-byte vector whose begin and end pointers sit at +28 and +32.
    int count = (*(int*)((byte*)item + 32) - *(int*)((byte*)item + 28)) >> 2;
    return (0 > Math.Min(count, limit)) ? 0 : Math.Min(count, limit);
}
internal static int GetDimensionCount(brw_LaxItem* item, int iDimension) { return aikc(aere(item), iDimension); }
/// <summary>
/// Encodes dwSrc bytes into 4 UTF-16 characters per 3-byte group, using a 64-entry ushort alphabet
/// at coder+6 and the pad character at coder+4; returns 1 on success or a size query and 0 when the
/// buffer is too small.
/// </summary>
internal static int EncodeBase64(Base64CoderEx* coder, byte* pSrc, uint dwSrc, char* pDst, uint* dwDst) {
    uint capacity = *dwDst;
    // Output length rounded up to whole groups; e.g. 5 bytes give (5+2)/3*4 = 8 characters, and 0
    // bytes give 0.
    uint required = (dwSrc + 2u) / 3u * 4u;
    *dwDst = required;
    // A null destination turns the call into a size query: *dwDst already holds the required
    // length.
    if (pDst == null) { return 1; }
    // On a short buffer *dwDst keeps the required length so the caller can retry with a larger
    // buffer.
    if (capacity < required) { return 0; }
    byte* input = pSrc;
    char* output = pDst;
    // Bytes left over after the whole 3-byte groups, always 0, 1 or 2; e.g. 5 bytes give remainder
    // 2 and one whole group.
    uint remainder = dwSrc - dwSrc / 3u * 3u;
    uint groups = (dwSrc - remainder) / 3u;
    // Each group splits 24 bits into four 6-bit indices (top 6 bits of byte 0, low 2 of byte 0
    // with top 4 of byte 1, low 4 of byte 1 with top 2 of byte 2, low 6 of byte 2), each doubled
    // to index the ushort table.
    if (groups > 0u) {
        uint left = groups;
        do {
            *(ushort*)output = *(ushort*)((*input >> 2) * 2 + (byte*)coder + 6);
            *(ushort*)((byte*)output + 2) = *(ushort*)((((*input & 3) << 4) | (*(byte*)((byte*)input + 1) >> 4)) * 2 + (byte*)coder + 6);
            *(ushort*)((byte*)output + 4) = *(ushort*)((((*(byte*)((byte*)input + 1) & 15) << 2) | (*(byte*)((byte*)input + 2) >> 6)) * 2 + (byte*)coder + 6);
            *(ushort*)((byte*)output + 6) = *(ushort*)((*(byte*)((byte*)input + 2) & 63) * 2 + (byte*)coder + 6);
            output = (char*)((byte*)output + 8);
            input = (byte*)((byte*)input + 3);
            left--;
        } while (left > 0u);
    }
    // One trailing byte yields two alphabet characters, its low 2 bits shifted into the top of the
    // second index (times 32 = shifted by 4, then doubled), followed by two pad characters.
    if (1u == remainder) {
        *(ushort*)output = *(ushort*)((*input >> 2) * 2 + (byte*)coder + 6);
        *(ushort*)((byte*)output + 2) = *(ushort*)((*input & 3) * 32 + (byte*)coder + 6);
        *(ushort*)((byte*)output + 4) = *(ushort*)((byte*)coder + 4);
        *(ushort*)((byte*)output + 6) = *(ushort*)((byte*)coder + 4);
    } else if (2u == remainder) {
        *(ushort*)output = *(ushort*)((*input >> 2) * 2 + (byte*)coder + 6);
        *(ushort*)((byte*)output + 2) = *(ushort*)((((*input & 3) << 4) | (*(byte*)((byte*)input + 1) >> 4)) * 2 + (byte*)coder + 6);
        *(ushort*)((byte*)output + 4) = *(ushort*)((*(byte*)((byte*)input + 1) & 15) * 8 + (byte*)coder + 6);
        *(ushort*)((byte*)output + 6) = *(ushort*)((byte*)coder + 4);
    }
    return 1;
}
/// <summary>
/// Decodes UTF-16 Base64 text back to bytes through a byte lookup table at coder+134 indexed by
/// character code; returns 1 on success or size query and 0 for null input, a length not divisible
/// by 4, or a too small buffer.
/// </summary>
internal static int DecodeBase64(Base64CoderEx* coder, char* pSrc, uint dwSrc, byte* pDst, uint* dwDst) {
    // The input must be whole 4-character groups; otherwise 0 is returned and *dwDst is left
    // untouched.
    if (((dwSrc & 3u) == 0) && pSrc != null) {
        uint capacity = *dwDst;
        uint groups = dwSrc >> 2;
        // Upper bound of 3 bytes per 4 characters: dwSrc/4 + dwSrc/2; e.g. 8 characters give 2 + 4
        // = 6.
        uint maximum = groups + (dwSrc >> 1);
        *dwDst = maximum;
        uint padding = 0;
        ushort padChar = *(ushort*)((byte*)coder + 4);
        if (dwSrc != 0u) {
            // Checks the second-to-last character first (byte offset dwSrc*2 - 4): if it is the
            // pad character, two are assumed; otherwise the last character decides whether there
            // is one pad.
            if (padChar == *(ushort*)((int)(dwSrc * 2) + (byte*)pSrc - 4)) {
                padding = 2;
            } else if (padChar == *(ushort*)((int)(dwSrc * 2) + (byte*)pSrc - 2)) {
                padding = 1;
            }
        }
        // Exact output size; e.g. 8 characters ending in two pads give 6 - 2 = 4 bytes.
        uint required = maximum - padding;
        *dwDst = required;
        // As in encoding, a null destination only reports the size in *dwDst.
        if (pDst == null) { return 1; }
        if (capacity < required) { return 0; }
        char* input = pSrc;
        byte* output = pDst;
        uint fullGroups = groups;
        // A padded final group is decoded separately below, so it is excluded from the whole-group
        // loop.
        if (padding != 0u) { fullGroups--; }
        if (fullGroups > 0u) {
            uint left = fullGroups;
            // Each group rebuilds three bytes from four 6-bit table values: a<<2|b>>4, b<<4|c>>2
            // and c<<6|d, with the byte casts dropping the bits shifted out.
            do {
                *(sbyte*)output = (sbyte)((byte)(*(byte*)((byte*)coder + *(ushort*)input + 134) << 2) | (*(byte*)((byte*)coder + *(ushort*)((byte*)input + 2) + 134) >> 4));
                *(sbyte*)((byte*)output + 1) = (sbyte)((byte)(*(byte*)((byte*)coder + *(ushort*)((byte*)input + 2) + 134) << 4) | (*(byte*)((byte*)coder + *(ushort*)((byte*)input + 4) + 134) >> 2));
                *(sbyte*)((byte*)output + 2) = (sbyte)((*(byte*)((byte*)coder + *(ushort*)((byte*)input + 4) + 134) << 6) | *(byte*)((byte*)coder + *(ushort*)((byte*)input + 6) + 134));
                input = (char*)((byte*)input + 8);
                output = (byte*)((byte*)output + 3);
                left--;
            } while (left > 0u);
        }
        // One pad means the last group holds three real characters and yields two bytes; two pads
        // mean two real characters and one byte.
        if (1u == padding) {
            *(sbyte*)output = (sbyte)((byte)(*(byte*)((byte*)coder + *(ushort*)input + 134) << 2) | (*(byte*)((byte*)coder + *(ushort*)((byte*)input + 2) + 134) >> 4));
            *(sbyte*)((byte*)output + 1) = (sbyte)((byte)(*(byte*)((byte*)coder + *(ushort*)((byte*)input + 2) + 134) << 4) | (*(byte*)((byte*)coder + *(ushort*)((byte*)input + 4) + 134) >> 2));
        } else if (2u == padding) {
            *(sbyte*)output = (sbyte)((byte)(*(byte*)((byte*)coder + *(ushort*)input + 134) << 2) | (*(byte*)((byte*)coder + *(ushort*)((byte*)input + 2) + 134) >> 4));
        }
        return 1;
    }
    return 0;
}
/// <summary>
/// Does nothing with the archive.
/// </summary>
internal static void ClearArchive(CXMLArchive* archive) { }
/// <summary>
/// Fills target from source: the first int is copied, the int at +4 is zeroed, and +8 receives the
/// sum of source's ints at +12 and +16; e.g. 10 and 5 give 15.
/// </summary>
internal static TargetRange* CreateTargetRange(SourceRange* source, TargetRange* target) {
    uint end = (uint)(*(int*)((byte*)source + 16) + *(int*)((byte*)source + 12));
    *(int*)((byte*)target + 4) = 0;
    *(uint*)target = *(uint*)source;
    *(uint*)((byte*)target + 8) = end;
    return target;
}
/// <summary>
/// Copies varSrc into variant with VariantCopy; a failing HRESULT (negative) is passed to
/// _com_issue_error, which raises a _com_error instead of returning.
/// </summary>
internal static _variant_t* CopyVariant(_variant_t* variant, _variant_t* varSrc) {
    int hr = VariantCopy((tagVARIANT*)variant, (tagVARIANT*)varSrc);
    if (hr < 0) { _com_issue_error(hr); }
    return variant;
}
/// <summary>
/// Compares two BSTR-backed strings code unit by code unit over the shorter length, returning the
/// difference of the first unequal units; if one is a prefix of the other the shorter one sorts
/// first, e.g. "ab" against "abc" gives -1 and equal strings give 0.
/// </summary>
internal static int CompareBstrData(_bstr_t.Data_t* data, _bstr_t.Data_t* str) {
    uint leftLength = SysStringLen(*(int*)data);
    uint rightLength = SysStringLen(*(int*)str);
    uint remaining = leftLength;
    // Limits the loop to the shorter length so neither buffer is read past its end.
    if (leftLength > rightLength) { remaining = rightLength; }
    char* left = *(char**)data;
    char* right = *(char**)str;
    while (remaining > 0u) {
        remaining--;
        ushort leftChar = *(ushort*)left;
        ushort rightChar = *(ushort*)right;
        left++;
        right++;
        if (leftChar != rightChar) { return leftChar - rightChar; }
    }
    return leftLength < rightLength ? -1 : (leftLength != rightLength ? 1 : 0);
}
[return: MarshalAs(UnmanagedType.U1)]
internal static bool VariantEquals(_variant_t* variant, tagVARIANT* varSrc) { return aetg(variant, varSrc); }
/// <summary>
/// Lazily creates the shared data block behind a _bstr_t whose handle is zero, then returns the
/// handle reinterpreted as a pointer to its first field.
/// </summary>
internal static char** EnsureBstrData(_bstr_t* bstr) {
    if (*(int*)bstr == 0) {
        // The 12-byte block holds three int-sized fields: the two string pointers start at zero
        // and the count at +8 starts at 1.
        _bstr_t.Data_t* memory = (_bstr_t.Data_t*)@new(12u);
        bool constructed = false;
        _bstr_t.Data_t* data;
        try {
            if (memory != null) {
                *(int*)((byte*)memory + 4) = 0;
                *(int*)((byte*)memory + 8) = 1;
                *(int*)memory = 0;
                data = memory;
                // The flag is set on both paths, so the finally block frees memory only if an
                // exception escaped before either assignment.
                constructed = true;
            } else {
                data = null;
                constructed = true;
            }
        } finally {
            if (!constructed) { delete((void*)memory); }
        }
        *(int*)bstr = (int)(uint)(byte*)data;
        if (data == null) { _com_issue_error(-2147024882); }
    }
    return *(char***)bstr;
}
/// <summary>
/// Adds 2147220992 to the stored HRESULT and keeps the sum only when, read as unsigned, it lies in
/// 0..65023; e.g. a code of -2147220991 yields 1, and any code outside that window yields 0.
/// </summary>
internal static ushort GetErrorCode(_com_error* error) {
    int code = *(int*)((byte*)error + 4);
    return ((uint)(code + 2147220992) <= 65023u) ? (ushort)(code + 2147220992) : (ushort)0;
}
internal static void ClearVariant(_variant_t* variant) { VariantClear((tagVARIANT*)variant); }
/// <summary>
/// Writes type tag 8, then stores the string copied by SysAllocString in the value slot at +8; the
/// tag is written first, so it stays set even when the error below is raised.
/// </summary>
internal static _variant_t* SetVariantString(_variant_t* variant, char* pSrc) {
    *(ushort*)variant = 8;
    char* text = SysAllocString(pSrc);
    *(int*)((byte*)variant + 8) = (int)(uint)text;
    // A null pSrc is accepted and leaves a null string without error; only a failed copy of a real
    // string raises an error.
    if (text == null && pSrc != null) { _com_issue_error(-2147024882); }
    return variant;
}
/// <summary>
/// Runs aexc on the object before handing out its rectangle at +24, so callers see the rectangle
/// after that step.
/// </summary>
internal static CRect* GetBoundingRect(CBaseDo* drawObject) {
    aexc(drawObject);
    return (CRect*)((byte*)drawObject + 24);
}
internal static int GetReserved(CBaseDo* drawObject) { return 0; }
internal static ushort GetStyleBits(CBaseDo* drawObject) { return *(ushort*)((byte*)drawObject + 48); }
/// <summary>
/// GetOwnerContainer and GetParentContainer read the same pointer at +56, the slot SetBaseDoOwner
/// writes.
/// </summary>
internal static CDoContainer* GetOwnerContainer(CBaseDo* drawObject) { return *(CDoContainer**)((byte*)drawObject + 56); }
internal static CDoContainer* GetParentContainer(CBaseDo* drawObject) { return *(CDoContainer**)((byte*)drawObject + 56); }
/// <summary>
/// Sets or clears bit id of the flag word at +60; id must be 0..31, e.g. id 3 with f = 1 ORs in 8,
/// and f = 0 masks it out.
/// </summary>
internal static void SetFlagBit(CBaseDo* drawObject, int id, int f) {
    if (f != 0) { *(int*)((byte*)drawObject + 60) |= (1 << id); }
    else { *(int*)((byte*)drawObject + 60) &= ~(1 << id); }
}
/// <summary>
/// Allocates a 448-byte block and initializes it with aeuf; a null allocation gives a null result,
/// and if aeuf throws, the finally block frees the block through the unwind helper before the
/// exception propagates.
/// </summary>
internal static CObject* CreateArtText() {
    CArtTextDo* memory = (CArtTextDo*)@new(448u);
    bool constructed = false;
    CArtTextDo* result;
    try {
        if (memory != null) { result = aeuf(memory); constructed = true; }
        else { result = null; constructed = true; }
    } finally {
        if (!constructed) { ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory); }
    }
    return (CObject*)result;
}
internal static CRuntimeClass* GetArtTextRuntimeClass() { return afor(); }
internal static void ResetArtText(CArtTextDo* artText) { aevy((CBaseDo*)artText); }
internal static int IsArtTextVisible(CArtTextDo* artText) { return 1; }
/// <summary>
/// mau is one static value shared by every art text object, so the getter ignores its argument and
/// returns the last id set.
/// </summary>
internal static void SetArtTextId(int id) { mau = id; }
internal static int GetArtTextId(CArtTextDo* artText) { return mau; }
internal static int IsArtTextEnabled(CArtTextDo* artText) { return 1; }
/// <summary>
/// Forwards to the CObjectWa* overload and returns the target object so calls can be chained.
/// </summary>
internal static CBaseDo* CopyArtTextFrom(CArtTextDo* artText, CBaseDo* obj) {
    CopyArtTextFrom(artText, (CObjectWa*)obj);
    return (CBaseDo*)artText;
}
/// <summary>
/// tew runs on the compositor at +300 with the archive at +184 and rectangle at +204 before the
/// rectangle is queried, and that order is kept in the two methods that follow; the result is
/// written into the caller's rect.
/// </summary>
internal static CRect* GetArtTextRect(CArtTextDo* artText, CRect* rect, int index) {
    tew(*(CAtCompositor**)((byte*)artText + 300), *(CArchive**)((byte*)artText + 184), (CRect*)((byte*)artText + 204));
    tfl(*(CAtCompositor**)((byte*)artText + 300), rect, index);
    return rect;
}
internal static CRect* GetArtTextRectAlt(CArtTextDo* artText, CRect* rect, int index) {
    tew(*(CAtCompositor**)((byte*)artText + 300), *(CArchive**)((byte*)artText + 184), (CRect*)((byte*)artText + 204));
    tfm(*(CAtCompositor**)((byte*)artText + 300), rect, index);
    return rect;
}
/// <summary>
/// After tfn fills pRes, teo transforms it in place using the layout object at +224, so pRes is
/// both input and output.
/// </summary>
internal static void GetArtTextPoints(CArtTextDo* artText, CArrayPoint* pRes, int index, int cnt) {
    tew(*(CAtCompositor**)((byte*)artText + 300), *(CArchive**)((byte*)artText + 184), (CRect*)((byte*)artText + 204));
    tfn(*(CAtCompositor**)((byte*)artText + 300), pRes, index, cnt);
    teo((CLtBase*)((byte*)artText + 224), pRes, pRes);
}
internal static int GetArtTextState(CArtTextDo* artText) { return *(int*)((byte*)artText + 280); }
/// <summary>
/// Same allocate-initialize-unwind pattern as CreateArtText, with a 76-byte block initialized by
/// aevv.
/// </summary>
internal static CObject* CreateBaseDo() {
    CBaseDo* memory = (CBaseDo*)@new(76u);
    bool constructed = false;
    CBaseDo* result;
    try {
        if (memory != null) { result = aevv(memory); constructed = true; }
        else { result = null; constructed = true; }
    } finally {
        if (!constructed) { ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory); }
    }
    return (CObject*)result;
}
internal static CRuntimeClass* GetBaseDoRuntimeClass() { return aiov(); }
internal static char* GetBaseDoName(CBaseDo* drawObject) { return amfg((AtlStringView*)((byte*)drawObject + 64)); }
internal static void SetBaseDoName(CBaseDo* drawObject, char* label) { amfp((AtlNativeValue*)((byte*)drawObject + 64), label); }
internal static void SetBaseDoId(int id) { mbq = id; }
/// <summary>
/// mbq is one static value shared by every base draw object; the argument is not read.
/// </summary>
internal static int GetBaseDoId(CBaseDo* drawObject) { return mbq; }
/// <summary>
/// Returns null without reading the owner slot at +56; GetOwnerContainer reads that slot.
/// </summary>
internal static CDoContainer* GetBaseDoOwner(CBaseDo* drawObject) { return null; }
/// <summary>
/// Stores the owner pointer as a 32-bit int, which matches the 4-byte pointer slots used throughout
/// this layout.
/// </summary>
internal static void SetBaseDoOwner(CBaseDo* drawObject, CDoContainer* pOwner) { *(int*)((byte*)drawObject + 56) = (int)(uint)(byte*)pOwner; }
/// <summary>
/// These setters and DrawBaseDo ignore their arguments and change nothing.
/// </summary>
internal static void SetBaseDoLineStyle(CBaseDo* drawObject, CLsBase* ls, uint mask) { }
internal static void SetBaseDoFillShade(CBaseDo* drawObject, int shade) { }
internal static void SetBaseDoLineShade(CBaseDo* drawObject, int shade) { }
internal static void SetBaseDoTextShade(CBaseDo* drawObject, int shade) { }
internal static void SetBaseDoShadowShade(CBaseDo* drawObject, int shade) { }
internal static void SetBaseDoFill(CBaseDo* drawObject, WinDEFill* f) { }
internal static void SetBaseDoTransparency(CBaseDo* drawObject, WinDETrans* t) { }
internal static void DrawBaseDo(CBaseDo* drawObject, CDrawContext* kdc) { }
/// <summary>
/// These members return fixed values without reading the object.
/// </summary>
internal static int GetBaseDoFlags(CBaseDo* drawObject) { return 0; }
internal static int IsBaseDoNameValid(CBaseDo* drawObject, AtlNativeValue* name) { return 1; }
internal static CRefBitmap* GetBaseDoBitmap(CBaseDo* drawObject) { return null; }
internal static int HasBaseDoBitmap(CBaseDo* drawObject) { return 0; }
internal static int AttachBaseDoBitmap(CBaseDo* drawObject, CRefBitmap* rbm) { return 1; }
internal static CBaseDo* CopyBaseDoFrom(CBaseDo* drawObject, CBaseDo* obj) {
    CopyBaseDoFrom(drawObject, (CObjectWa*)obj);
    return drawObject;
}
internal static void ResetBaseDoState(CBaseDo* drawObject) { *(int*)((byte*)drawObject + 52) = 0; }
internal static void OnBaseDoChanged(CBaseDo* drawObject) { }
internal static void ApplyBaseDoLayout(CBaseDo* drawObject, CLtBase* lt) { }
/// <summary>
/// Returns 0 only when the rectangle at +24, read after aexc runs, is non-empty and the int at +68
/// is zero; an empty rectangle or a nonzero +68 value gives 1.
/// </summary>
internal static int IsBaseDoEmpty(CBaseDo* drawObject) {
    aexc(drawObject);
    return ((IsRectEmpty((tagRECT*)((byte*)drawObject + 24)) == 0) && (*(int*)((byte*)drawObject + 68) == 0)) ? 0 : 1;
}
internal static CSsBase* GetBaseDoStyleSheet(CBaseDo* drawObject) { return *(CSsBase**)((byte*)drawObject + 72); }
internal static void RenameBaseDo(CBaseDo* drawObject, AtlNativeValue* oldName, AtlNativeValue* newName) { }
/// <summary>
/// Returns 1 when wmh gives a non-null pointer for the object, otherwise 0.
/// </summary>
internal static int HasBaseDoWindow(CBaseDo* drawObject) { return (null != wmh(drawObject)) ? 1 : 0; }
internal static CArrayPoint* GetPolygonPoints(CPolyPolygon* polygon) { return (CArrayPoint*)((byte*)polygon + 4); }
internal static int IsBitmapDoSelectable(CBitmapDo* bitmapDo) { return 1; }
/// <summary>
/// Same allocate-initialize-unwind pattern, with a 152-byte block initialized by aeye.
/// </summary>
internal static CObject* CreateBitmapDo() {
    CBitmapDo* memory = (CBitmapDo*)@new(152u);
    bool constructed = false;
    CBitmapDo* result;
    try {
        if (memory != null) { result = aeye(memory); constructed = true; }
        else { result = null; constructed = true; }
    } finally {
        if (!constructed) { ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory); }
    }
    return (CObject*)result;
}
internal static CRuntimeClass* GetBitmapDoRuntimeClass() { return aevr(); }
internal static int GetBitmapDoMode(CBitmapDo* bitmapDo) { return mck; }
internal static CBaseDo* CopyBitmapDoFrom(CBitmapDo* bitmapDo, CBaseDo* obj) {
    CopyBitmapDoFrom(bitmapDo, (CObjectWa*)obj);
    return (CBaseDo*)bitmapDo;
}
internal static void DumpBitmapDo(CBitmapDo* bitmapDo, CDumpContext* dc) { }
/// <summary>
/// Builds a 68-byte polygon with the unwind-protected pattern, fills it by ajbq from the curve data
/// at +120, then passes it to ajax with the outline; the polygon is built before ajbq so it exists
/// when filled.
/// </summary>
internal static void BuildBitmapDoOutline(CBitmapDo* bitmapDo, COutline* pOutline) {
    CPolyPolygon* _Pstart;
    CPolyPolygon* memory = (CPolyPolygon*)@new(68u);
    bool constructed = false;
    try {
        if (memory != null) { _Pstart = aizz(memory); constructed = true; }
        else { _Pstart = null; constructed = true; }
    } finally {
        if (!constructed) { ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory); }
    }
    ajbq((CPolyCurve*)((byte*)bitmapDo + 120), _Pstart, 0, -1, 0u, 16u);
    ajax(pOutline, _Pstart, 1);
}
internal static CPoint* GetFirstPoint(ListHolder* list) { return *(CPoint**)((byte*)list + 4); }
/// <summary>
/// Returns the address of the 8-byte point at nIndex in the buffer pointed to by +4, after checking
/// 0 &lt;= nIndex &lt; count at +8; e.g. index 2 lands 16 bytes in, and a negative or too large
/// index throws through AfxThrowInvalidArgException.
/// </summary>
internal static CPoint* GetPointAt(ObjectArrayBase* array, int nIndex) {
    if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8)) { return (CPoint*)(nIndex * 8 + *(byte**)((byte*)array + 4)); }
    AfxThrowInvalidArgException();
    return null;
}
/// <summary>
/// Calls aeyz with 0 and the record's count at +8.
/// </summary>
internal static void ResetRangeHolder(CurveRecord* record) { aeyz(record, 0, *(int*)((byte*)record + 8)); }
internal static int GetDcFlagsValue(CDC* dc) { return *(int*)((byte*)dc + 12); }
/// <summary>
/// Passes the device context handle stored at +4 to the Win32 BeginPath and returns its result.
/// </summary>
internal static int BeginDcPath(CDC* dc) { return BeginPath(*(int*)((byte*)dc + 4)); }
/// <summary>
/// Same allocate-initialize-unwind pattern, with a 432-byte block initialized by aezh.
/// </summary>
internal static CObject* CreateBodyTextDo() {
    CBodyTextDo* memory = (CBodyTextDo*)@new(432u);
    bool constructed = false;
    CBodyTextDo* result;
    try {
        if (memory != null) { result = aezh(memory); constructed = true; }
        else { result = null; constructed = true; }
    } finally {
        if (!constructed) { ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory); }
    }
    return (CObject*)result;
}
internal static CRuntimeClass* GetBodyTextRuntimeClass2() { return afor(); }
internal static void ResetBodyText(CBodyTextDo* bodyText) { aevy((CBaseDo*)bodyText); }
internal static int IsBodyTextVisible(CBodyTextDo* bodyText) { return 1; }
/// <summary>
/// mcv is a static value and the argument is not read.
/// </summary>
internal static int GetBodyTextMode(CBodyTextDo* bodyText) { return mcv; }
internal static int IsBodyTextEditable(CBodyTextDo* bodyText) { return 1; }
internal static CBaseDo* CopyBodyTextFrom(CBodyTextDo* bodyText, CBaseDo* obj) {
    CopyBodyTextFrom(bodyText, (CObjectWa*)obj);
    return (CBaseDo*)bodyText;
}
/// <summary>
/// These setters ignore their arguments and change nothing.
/// </summary>
internal static void SetBodyTextLineStyle(CBodyTextDo* bodyText, CLsBase* lineStyle, uint mask) { }
internal static void SetBodyTextFillShade(CBodyTextDo* bodyText, int shade) { }
internal static void SetBodyTextLineShade(CBodyTextDo* bodyText, int shade) { }
internal static void SetBodyTextTextShade(CBodyTextDo* bodyText, int shade) { }
internal static void SetBodyTextShadowShade(CBodyTextDo* bodyText, int shade) { }
internal static void SetBodyTextFill(CBodyTextDo* bodyText, WinDEFill* fill) { }
internal static void SetBodyTextTransparency(CBodyTextDo* bodyText, WinDETrans* trans) { }
/// <summary>
/// Each of the three line getters writes into the one line buffer at +320 and returns it, so a
/// later call overwrites what an earlier caller holds; all pass the ints at +272 and +276 and the
/// rectangle at +248 by value.
/// </summary>
internal static CAtLine* GetBodyTextLineAt(CBodyTextDo* bodyText, int pos) {
    CBodyTextDo* line = (CBodyTextDo*)((byte*)bodyText + 320);
    tfb(*(CAtCompositor**)((byte*)bodyText + 280), (CAtLine*)line, pos, *(int*)((byte*)bodyText + 272), *(int*)((byte*)bodyText + 276), *(CRect*)((byte*)bodyText + 248));
    return (CAtLine*)line;
}
internal static CAtLine* GetBodyTextLineEnd(CBodyTextDo* bodyText, int pos) {
    CBodyTextDo* line = (CBodyTextDo*)((byte*)bodyText + 320);
    RenderLineEdges(*(CAtCompositor**)((byte*)bodyText + 280), (CAtLine*)line, pos, *(int*)((byte*)bodyText + 272), *(int*)((byte*)bodyText + 276), *(CRect*)((byte*)bodyText + 248));
    return (CAtLine*)line;
}
internal static CAtLine* GetBodyTextLineStart(CBodyTextDo* bodyText, int pos) {
    CBodyTextDo* line = (CBodyTextDo*)((byte*)bodyText + 320);
    RenderLineRange(*(CAtCompositor**)((byte*)bodyText + 280), (CAtLine*)line, pos, *(int*)((byte*)bodyText + 272), *(int*)((byte*)bodyText + 276), *(CRect*)((byte*)bodyText + 248));
    return (CAtLine*)line;
}
/// <summary>
/// tew runs with this type's archive at +172 and rectangle at +192 before tfk stores the line, and
/// GetBodyTextRect keeps the same order.
/// </summary>
internal static void SetBodyTextLine(CBodyTextDo* bodyText, CLine* pLine, int index) {
    tew(*(CAtCompositor**)((byte*)bodyText + 280), *(CArchive**)((byte*)bodyText + 172), (CRect*)((byte*)bodyText + 192));
    tfk(*(CAtCompositor**)((byte*)bodyText + 280), pLine, index, *(int*)((byte*)bodyText + 272), *(int*)((byte*)bodyText + 276), *(CRect*)((byte*)bodyText + 248));
}
internal static CRect* GetBodyTextRect(CBodyTextDo* bodyText, CRect* rect, int index) {
    tew(*(CAtCompositor**)((byte*)bodyText + 280), *(CArchive**)((byte*)bodyText + 172), (CRect*)((byte*)bodyText + 192));
    tfm(*(CAtCompositor**)((byte*)bodyText + 280), rect, index);
    return rect;
}
/// <summary>
/// True exactly when amhe reports false for the field at +12.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsGroupDoEmpty(CGroupDo* group) { return !amhe((AtlStringView*)((byte*)group + 12)); }
/// <summary>
/// Same allocate-initialize-unwind pattern, with a 280-byte block initialized by afbe.
/// </summary>
internal static CObject* CreateBorderDo() {
    CBorderDo* memory = (CBorderDo*)@new(280u);
    bool constructed = false;
    CBorderDo* result;
    try {
        if (memory != null) { result = afbe(memory); constructed = true; }
        else { result = null; constructed = true; }
    } finally {
        if (!constructed) { ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory); }
    }
    return (CObject*)result;
}
internal static CRuntimeClass* GetBorderDoRuntimeClass() { return afsh(); }
internal static void SetBorderDoId(int id) { mdz = id; }
internal static int GetBorderDoId(CBorderDo* border) { return mdz; }
internal static int GetBorderDoStyleIndex(CBorderDo* border) { return *(int*)((byte*)border + 172); }
internal static char* GetBorderDoName(CBorderDo* border) { return amfg((AtlStringView*)((byte*)border + 272)); }
/// <summary>
/// Overwrites the whole style word at +176, which sets the bit 16 test used by the two segment
/// methods below.
/// </summary>
internal static void SetBorderDoStyle(CBorderDo* border, BorderStyle style) { *(int*)((byte*)border + 176) = (int)style; }
internal static void SetBorderDoTouching(CBorderDo* border, int touching) { *(int*)((byte*)border + 180) = touching; }
/// <summary>
/// Runs afst through the group base first, then afcd on the border itself, with the same curve
/// list.
/// </summary>
internal static void InitBorderDoCurves(CBorderDo* border, CurveList* pCurves) {
    afst((CGroupDo*)border, pCurves);
    afcd(border, pCurves);
}
/// <summary>
/// Bit 16 of the style word picks the implementation: a style value with bit 16 set, such as 16 or
/// 17, goes to afcb, any other to afca.
/// </summary>
internal static void DrawBorderDoSegment(CBorderDo* border, int sx, int sy, int length, int isHorizontal, ushort angle, CurveList* pCurves) {
    if ((*(uint*)((byte*)border + 176) & 16u) != 0u) { afcb(border, sx, sy, length, isHorizontal, angle, pCurves); }
    else { afca(border, sx, sy, length, isHorizontal, angle, pCurves); }
}
/// <summary>
/// Uses the same bit 16 choice as DrawBorderDoSegment, so both methods follow the style set through
/// SetBorderDoStyle.
/// </summary>
internal static void PaintBorderDoSegment(CBorderDo* border, CDrawContext* kdc, int sx, int sy, int length, int isHorizontal, ushort angle) {
    if ((*(uint*)((byte*)border + 176) & 16u) != 0u) { afcf(border, kdc, sx, sy, length, isHorizontal, angle); }
    else { afcg(border, kdc, sx, sy, length, isHorizontal, angle); }
}
internal static void ResetBorderDo(CBorderDo* border) { }
internal static CBaseDo* CopyBorderDoFrom(CBorderDo* border, CBaseDo* obj) {
    CopyBorderDoFrom(border, (CObjectWa*)obj);
    return (CBaseDo*)border;
}
internal static CBorderDo* GetBorderDoBase(CBorderDo* border) { return (CBorderDo*)aexu((CBaseDo*)border); }
/// <summary>
/// The SYSTEMTIME sits at the very start of the map time object, so the pointer is reused
/// unchanged.
/// </summary>
internal static _SYSTEMTIME* GetMapTimeSystemTime(CMapTime* mapTime) { return (_SYSTEMTIME*)mapTime; }
/// <summary>
/// Passes the properties block stored inline at +184 and the given properties to ukp.
/// </summary>
internal static void SetCalendarDoProperties(CCalendarDo* calendar, CCalendarProperties* pProperties) { ukp((CCalendarProperties*)((byte*)calendar + 184), pProperties); }
internal static int GetCalendarDoReserved(CCalendarDo* calendar) { return 0; }
internal static int HitTestCalendarDo(CCalendarDo* calendar, CPoint point, int flags) { return 0; }
internal static int IsCalendarDoEnabled(CCalendarDo* calendar) { return 1; }
internal static int GetCalendarDoStyle(CCalendarDo* calendar) { return *(int*)((byte*)calendar + 76); }
internal static int CanCalendarDoNavigate(CCalendarDo* calendar) { return 1; }
/// <summary>
/// Same allocate-initialize-unwind pattern, with a 432-byte block initialized by afdu.
/// </summary>
internal static CObject* CreateCalendarDo() {
    CCalendarDo* memory = (CCalendarDo*)@new(432u);
    bool constructed = false;
    CCalendarDo* result;
    try {
        if (memory != null) { result = afdu(memory); constructed = true; }
        else { result = null; constructed = true; }
    } finally {
        if (!constructed) { ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory); }
    }
    return (CObject*)result;
}
internal static CRuntimeClass* GetCalendarDoRuntimeClass() { return aevr(); }
internal static void DisposeStdMap(TreeHandle* handle) { affh((MapBase*)handle); }
internal static void ResetCalendarDo(CCalendarDo* calendar) { aevy((CBaseDo*)calendar); }
internal static int IsCalendarDoDirty(CCalendarDo* calendar) { return 0; }
internal static CBaseDo* CopyCalendarDoFrom(CCalendarDo* calendar, CBaseDo* obj) {
    CopyCalendarDoFrom(calendar, (CObjectWa*)obj);
    return (CBaseDo*)calendar;
}
internal static void DumpCalendarDo(CCalendarDo* calendar, CDumpContext* dc) { }
internal static void DrawCalendarDoSpread(CCalendarDo* calendar, CDrawContext* kdc, int nSpread) { }
internal static _SYSTEMTIME* GetCalendarDoDate(CCalendarDo* calendar) { return (_SYSTEMTIME*)((byte*)calendar + 80); }
/// <summary>
/// Reads the int at +436 of the object returned by wkv, not a calendar field.
/// </summary>
internal static int GetCalendarDoWeekStart(CCalendarDo* calendar) { return *(int*)((byte*)wkv() + 436); }
internal static int GetCalendarDoFirstDay(CCalendarDo* calendar) { return mfs; }
internal static int IsCalendarDoDateValid(CCalendarDo* calendar, _SYSTEMTIME stDate) { return 1; }
internal static void SetCalendarDoStartDate(CCalendarDo* calendar, _SYSTEMTIME* startDate) { }
internal static void SetCalendarDoText(CCalendarDo* calendar, AtlNativeValue* strText) { }
/// <summary>
/// Moves the date forward by nMonths in SYSTEMTIME (wYear at 0, wMonth at 2), carrying whole years;
/// values below 1 change nothing, and day and time fields are left as they are.
/// </summary>
internal static void AddMonthsToDate(CCalendarDo* calendar, _SYSTEMTIME* stDate, int nMonths) {
    if (nMonths >= 1) {
        // The early store for month <= 12 is written again below with the same value.
        int month = *(ushort*)((byte*)stDate + 2u) + nMonths;
        if (month <= 12) { *(ushort*)((byte*)stDate + 2u) = (ushort)month; }
        // Years carried are (month - 1) / 12, so month 12 stays in the same year; e.g. November
        // (11) plus 3 gives 14, one year carried.
        int year = (month - 1) / 12 + *(ushort*)stDate;
        // For positive month this is month % 12, with 0 turned into 12; e.g. 14 becomes 2 and 24
        // becomes 0, then 12.
        month = month / -12 * 12 + month;
        if (month == 0) { month = 12; }
        *(ushort*)stDate = (ushort)year;
        *(ushort*)((byte*)stDate + 2u) = (ushort)month;
    }
}
/// <summary>
/// Copies the tree's head pointer at +4 into the iterator and returns that iterator.
/// </summary>
internal static TreeIterator* GetStdTreeRoot(MapBase* map, TreeIterator* iterator) {
    *(int*)iterator = *(int*)((byte*)map + 4);
    return iterator;
}
internal static uint GetStdTreeSize(MapBase* map) { return *(uint*)((byte*)map + 8); }
/// <summary>
/// A node's stored value begins 12 bytes in, after the left, parent and right links.
/// </summary>
internal static TreeValue* GetStdIteratorValue(TreeIterator* iterator) { return (TreeValue*)(*(byte**)iterator + 12); }
[return: MarshalAs(UnmanagedType.U1)]
internal static bool StdIteratorNotEquals(TreeIteratorCompare* iterator, TreeIteratorCompare* _Right) { return *(int*)iterator != *(int*)_Right; }
/// <summary>
/// Fills the first 16 bytes with the current UTC time from GetSystemTime and zeroes the int that
/// follows at +16.
/// </summary>
internal static MapKeyValue* GetCurrentSystemTime(MapKeyValue* value) {
    GetSystemTime((_SYSTEMTIME*)value);
    *(uint*)((byte*)value + 16) = 0;
    return value;
}
/// <summary>
/// Frees a subtree: the right child (+8) is erased recursively and the left chain (+0) is walked in
/// the loop, deleting each node after its links are read, until a node whose nil flag at +33 is
/// nonzero.
/// </summary>
internal static void EraseStdTreeNodes(MapBase* map, TreeSet._Node* _Rootnode) {
    TreeSet._Node* node = _Rootnode;
    while (*(sbyte*)((byte*)node + 33) == 0) {
        EraseStdTreeNodes(map, *(TreeSet._Node**)((byte*)node + 8));
        node = *(TreeSet._Node**)node;
        delete((void*)_Rootnode);
        _Rootnode = node;
    }
}
/// <summary>
/// Returns the address of the head node's +4 link, the parent slot in the node layout below.
/// </summary>
internal static TreeSet._Node** GetStdTreeHeadPointer(MapBase* map) { return (TreeSet._Node**)(*(byte**)((byte*)map + 4) + 4); }
/// <summary>
/// Deletes the pointer held at +4 of the holder.
/// </summary>
internal static void DeleteStdHolder(MapKeyTraits* holder) { delete(*(void**)((byte*)holder + 4)); }
/// <summary>
/// Node layout: left at 0, parent at +4, right at +8, value from +12, color byte at +32, nil flag
/// byte at +33.
/// </summary>
internal static sbyte* GetStdNodeColor2(TreeSet._Node* _Pnode) { return (sbyte*)((byte*)_Pnode + 32); }
internal static sbyte* GetStdNodeIsNil2(TreeSet._Node* _Pnode) { return (sbyte*)((byte*)_Pnode + 33); }
internal static TreeSet._Node** GetStdNodeLeft2(TreeSet._Node* _Pnode) { return (TreeSet._Node**)_Pnode; }
internal static TreeSet._Node** GetStdNodeParent2(TreeSet._Node* _Pnode) { return (TreeSet._Node**)((byte*)_Pnode + 4); }
internal static TreeSet._Node** GetStdNodeRight2(TreeSet._Node* _Pnode) { return (TreeSet._Node**)((byte*)_Pnode + 8); }
/// <summary>
/// Frees one node; the count argument is not read.
/// </summary>
internal static void DeleteStdNode(TreeNodeAllocator2* allocator, TreeSet._Node* _Ptr, uint __unnamed001) { delete((void*)_Ptr); }
}
