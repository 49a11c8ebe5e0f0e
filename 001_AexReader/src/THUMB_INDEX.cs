/*
 * Thumbnail sizes that select a record offset; TI_COUNT bounds Enumerate's loop.
 */
namespace AexReader
{
    enum THUMB_INDEX
    {
        TI_SMALL = 0,
        TI_MEDIUM = 1,
        TI_LARGE = 2,
        TI_COUNT = 3, //! 如果新增内容，请将这个放到后面
    };
}
