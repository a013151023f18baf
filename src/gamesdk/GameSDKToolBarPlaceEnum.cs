/*
 * Toolbar placement codes numbered 1 to 6 for corner and corner-with-middle-offset positions. An
 * unknown placement is -1, so zero matches no member.
 */
namespace gamesdk {
	public enum GameSDKToolBarPlaceEnum {
        kToolBarTopLeft         =   1,                  // 左上角.
        kToolBarTopRight        =   2,                  // 右上角.
        kToolBarTopLeftMid      =   3,                  // 左上角 + 中间偏移.
        kToolBarTopRightMid     =   4,                  // 右上角 + 中间偏移.
        kToolBarTopBottomLeft   =   5,                  // 左下角.
        kToolBarTopBottomRight  =   6,                  // 右下角.
        kUnkown                 =  -1,                  // 未知.
    };
}
