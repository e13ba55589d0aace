/*
 * Message box styles; only a single-button style exists.
 */
namespace BrileVel.Entity {
    /// <summary>
    /// 提示框的样式
    /// </summary>
    public enum MsgBoxType {
        onebutton
    }
}

namespace BrileVel.ArtInfoEntity {
}
