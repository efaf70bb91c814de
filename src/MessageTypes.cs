	public enum MessageTypes
	{
		//全局Message,ID为负数
		NULL = -1,

		//00~99UI部分
		UI_BUTTON_DOWN,		// 按钮按下
		UI_BUTTON_UP,		// 按钮松开
		UI_BUTTON_CLICK,	// 按钮点击
		UI_BACK_PRESS,		// back键点击
}
