<Form>
  <VBlock Name="leftBlock" />
  <PageControl Name="pcmenu" />
  <XWGrid Name="myAuditingGrid" />
  <TabPage Name="tabpay" />
  <RadioButtonList Name="type" DataField="type" />
  <Button Name="btnStop" Text="停止付款 收款" />
  <Button Name="btnQx" Text="取消付款" />
  <CheckBox Name="IncludeQc" />
  <XWGrid Name="overdueGrid" />
  <TabPage Name="alermOrder" />
  <RadioButtonList Name="alermType" />
  <NumberEdit Name="alermDay" />
  <Button Name="DelayAlert" Text="订单延迟报警操作" />
  <Button Name="CancelAlert" Text="订单取消报警操作" />
  <Button Name="ResetAlert" Text="订单重设报警操作" />
  <XWGrid Name="orderGrid" />
  <TabPage Name="stockAlermTab" />
  <DropDownEdit Name="stockSelect" />
  <RadioButtonList Name="stockAlermType" />
  <XWGrid Name="stockGrid" />
  <Scheduler Name="scheduler" />
  <VPanel Name="sendMsgPannel" />
  <TextEdit Name="telList" />
  <MemoEdit Name="msgContext" />
  <Button Name="__button1" Text="SMS发送" />
  <VBlock Name="rightBlock" />
  <PageControl Name="pcTitle" />
  <XWGrid Name="oaGrid" />
  <PageControl Name="pcMain" />
  <XWGrid Name="oaMail" />
  <CheckBox Name="isOpenPage" Text="是否打开即采用该页面" />
</Form>
