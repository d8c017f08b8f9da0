namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// What a base-info edit page (Dtype, Etype, Ktype ... EditAction) is opened for; its list or
    /// tree page sets it on the action's Status before the page runs, and the edit page sends it on
    /// to the server with the saved record ("pagestatus", "status").
    /// </summary>
    public enum BaseTypePageStatus
    {
        None,
        /// <summary>新增: a blank record under "parid".</summary>
        Add,
        /// <summary>复制: a new record filled from the selected one; the page goes on in Add.</summary>
        Copy,
        /// <summary>分类: a new record added by class; it too is saved as a create.</summary>
        ClassfiyAdd,
        /// <summary>修改: the record "typeid" is saved in place and the page closes.</summary>
        Modify,
        /// <summary>查看: read only; OK closes the page without saving.</summary>
        View
    }
}
