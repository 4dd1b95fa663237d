/*
 * Pairs a one-character platform user type code with its display name, held in plain
 * auto-properties that the constructor fills and that stay settable afterwards.
 */
using System;

namespace WelneDor.CrdtManage.Model
{
    /// <summary>
    /// 平台用户类型
    /// </summary>
    public class UftPlatType : HSUCF.WPF.Core.ViewModelBase
    {
        /// <summary>
        /// Stores both arguments unchanged, with no validation.
        /// </summary>
        public UftPlatType(Char _PlatType, String _PlatTypeName)
        {
            this.PlatType = _PlatType;
            this.PlatTypeName = _PlatTypeName;
        }

        /// <summary>
        /// 平台用户类型
        /// </summary>
        public Char PlatType { get; set; }

        /// <summary>
        /// 平台用户类型名称
        /// </summary>
        public String PlatTypeName { get; set; }
    }
}
