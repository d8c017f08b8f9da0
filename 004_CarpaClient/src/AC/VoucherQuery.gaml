<Form>
  <HiddenField Name="actellerchk" />
  <HiddenField Name="queryconditions" DataField="queryconditions" />
  <HiddenField Name="StypeID" />
  <Label Name="stypeFullName" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="selected" />
  </XWGrid>
  <ReportAction Name="voucher" />
  <Button Name="btnFilter" Text="过滤" />
  <Button Name="btnRefresh" Text="刷新" />
  <Button Name="btnCheckCk" Text="汇总凭证" />
  <XWMenuButton Name="Base" />
  <PopupMenu Name="BaseMenu" />
  <MenuItem Name="btnAddNew" Text="增加凭证" />
  <MenuItem Name="btnEdit" Text="修改凭证" />
  <MenuItem Name="btnEditCashMoney" Text="设置凭证对应的资金流量" />
  <MenuItem Name="btnMarkError" Text="标错" />
  <MenuItem Name="btnDelete" Text="删除" />
  <XWMenuButton Name="Audit" />
  <PopupMenu Name="AuditMenu" />
  <MenuItem Name="btnAudited" Text="审核" />
  <MenuItem Name="btnReAduited" Text="反审核" />
  <MenuItem Name="btnAllAudited" Text="全部审核" />
  <MenuItem Name="btnAllReAudited" Text="全部反审核" />
  <XWMenuButton Name="Check" />
  <PopupMenu Name="CheckMenu" />
  <MenuItem Name="btnCheck" Text="复核" />
  <MenuItem Name="btnReCheck" Text="反复核" />
  <MenuItem Name="btnAllCheck" Text="全部复核" />
  <MenuItem Name="btnAllReCheck" Text="全部反复核" />
  <XWMenuButton Name="Audi" />
  <PopupMenu Name="AudiMenu" />
  <MenuItem Name="btnPostAccount" Text="记账" />
  <MenuItem Name="btnRePostAccount" Text="反记账" />
  <MenuItem Name="btnWriteOff" Text="冲销" />
  <MenuItem Name="btnPostAccountAll" Text="全部记账" />
  <MenuItem Name="btnPostConvertAccountAll" Text="全部反记账" />
  <XWMenuButton Name="Canceled" />
  <PopupMenu Name="CancelMenu" />
  <MenuItem Name="btnCanceled" Text="作废" />
  <MenuItem Name="btnReCanceled" Text="反作废" />
  <XWMenuButton Name="Other" />
  <PopupMenu Name="OtherMenu" />
  <MenuItem Name="btnSelSource" Text="点击查看来源单据" />
  <MenuItem Name="btnExport" Text="导出选择的凭证" />
  <MenuItem Name="PrintMore" Text="打印设置" />
  <MenuItem Name="btnShowAssist" Text="显示／不显示辅助核算列" />
  <XWMenuButton Name="Repair" />
  <PopupMenu Name="RepairMenu" />
  <MenuItem Name="btnRepair" Text="系统修复" />
  <MenuItem Name="btnFperiodRepair" Text="doCurFperiodRepair" />
  <MenuItem Name="btnCurStypeRepair" Text="doCurStypeRepair" />
  <MenuItem Name="btnCurStypeFperiodRepair" Text="doCurStypeFperiodRepair" />
</Form>
