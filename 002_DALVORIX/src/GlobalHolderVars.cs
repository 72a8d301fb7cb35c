using System;
using System.Collections.Generic;

namespace DALVORIX
{
    public static class GlobalHolderVars
    {
        /// <summary>
        /// 动画类型：[key] 小写的显示名称 [value] 动画类
        /// </summary>
        public static readonly Dictionary<string, Type> AllAnimationTypes = new Dictionary<string, Type>();
    }
}
