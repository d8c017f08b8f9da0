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
        View,
        // The names the pages use for these statuses: the Chinese names above; the list pages' own
        // spellings (GetGoodsBaseGroup's ADD, COPYADD, EDIT; XJJManager's NEW, READ, EDIT with its
        // 新增/修改/查看 texts); the statuses logged as 新增, 修改, 分类 (ActionClosed); the slots of
        // each edit page's save switch (create: Add, Copy, ClassfiyAdd; Modify; View) and the
        // read-only "mode" the bill pages open a base record in, as GoodsPage does with 查看.
        新增 = Add, ADD = Add, New = Add, NEW = Add, 状态添加 = Add, First = Add,
        复制 = Copy, COPYADD = Copy, CopyBaseInfo = Copy, ModifyCopyBuilding = Copy, Reference = Copy,
        AddSame = Copy, AddSaveAndNew = Copy, Previous = Copy,
        Classify = ClassfiyAdd, Class = ClassfiyAdd, AddSon = ClassfiyAdd, 另存为 = ClassfiyAdd,
        CopyNoUse = ClassfiyAdd, Insert = ClassfiyAdd, CrateUp = ClassfiyAdd, Create = ClassfiyAdd,
        Query = ClassfiyAdd, ReadOnly = ClassfiyAdd,
        修改 = Modify, Edit = Modify, EDIT = Modify, Next = Modify,
        查看 = View, 查询 = View, 状态浏览 = View, READ = View, Reading = View, Browse = View,
        BrowsePage = View, ViewModal = View, ModifyConcise = View, ModifyTradeOne = View,
        EditCheck = View, StatusQuery = View,
        // no file numbers these codes
        OpenWindow = 6
    }
}
