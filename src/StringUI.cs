/// <summary>
/// The labels in Vietnamese (TiengViet) and English (TiengAnh).
/// </summary>
public static class StringUI
{
    /// <summary>
    /// Seventeen labels. TiengAnh holds the same seventeen in the same order, mostly under other
    /// names; for example, txtThang here is txtWin there and txtTieptuc is txtDone.
    /// </summary>
    public static class TiengViet
    {
        public const string txtThang = "Chiến thắng";
        public const string txtThua = "Thua cuộc";
        public const string txtLoiKnoi = "Lỗi kết nối";
        /// <summary>
        /// The video offer and its confirmation state the 15 diamonds as literal text in both
        /// languages. A different amount means changing all four strings.
        /// </summary>
        public const string txtWatchView = "Xem video để nhận 15 kim cương?";
        public const string txtConfirmVideo = "Bạn đã nhận được 15 kim cương";
        public const string txtTamdung = "Tạm dừng";
        public const string txtCapdo = "Cấp độ";
        public const string txtNhanVat = "Nhân vật";
        public const string txtVang = "Vàng";
        public const string txtKimcuong = "Kim cương";
        public const string txtTieptuc = "Tiếp tục";
        public const string txtXacNhanMua = "Xác nhận mua";
        public const string txtStringMua = "Bạn có muốn mua vật phẩm này không?";
        /// <summary>
        /// txtQuitGame and txtConfirmVideo have the same names in both classes, so only the class
        /// qualifier decides which language a caller gets.
        /// </summary>
        public const string txtQuitGame = "Bạn có muốn thoát trò chơi không?";
        public const string txtChonLevel = "Chọn màn chơi";
        public const string txtTenShop = "Cửa hàng";
        public const string txtDong = "Đóng";
    }

    /// <summary>
    /// Because these are const, each caller gets its own copy of the text at compile time, so a
    /// changed label reaches callers only after they are recompiled.
    /// </summary>
    public static class TiengAnh
    {
        public const string txtWin = "You win";
        public const string txtLose = "You lose";
        public const string txtError = "Connection error";
        public const string txtWatchVideo = "Watch a video to get 15 diamonds?";
        public const string txtConfirmVideo = "You got 15 diamonds";
        public const string txtPause = "Paused";
        public const string txtLevel = "Level";
        public const string txtChar = "Characters";
        public const string txtCoin = "Coins";
        public const string txtDiamon = "Diamonds";
        public const string txtDone = "Continue";
        public const string txtConfirm = "Confirm purchase";
        public const string txtStringBy = "Do you want to buy this item?";
        public const string txtQuitGame = "Do you want to quit the game?";
        public const string txtSelectLevel = "Select a level";
        public const string txtShop = "Shop";
        public const string txtClose = "Close";
    }
}
