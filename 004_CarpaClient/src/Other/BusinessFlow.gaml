<Form>
  <ButtonEdit Name="BtnLocated" />
  <ListBox Name="BillType" />
  <DropDownEdit Name="Emodify" />
  <CheckBox Name="ckHightAudit" Text="高级审核" />
  <CheckBox Name="ckAudit" Text="普通审核" />
  <VPanel Name="EmodifyVpanel" />
  <VPanel Name="FlowType1" />
  <TextEdit Name="EModeLabel1" />
  <TextEdit Name="EModeLabel2" />
  <TextEdit Name="EModeEmployee2" />
  <GraspButton Name="EModeBtn2" Text="双击人员一" />
  <TextEdit Name="EModeLabel3" />
  <TextEdit Name="EModeEmployee3" />
  <GraspButton Name="EModeBtn3" Text="双击三型人员选择界面" />
  <TextEdit Name="EModeLabel4" />
  <TextEdit Name="EModeEmployee4" />
  <GraspButton Name="EModeBtn4" Text="双击四级人员选择" />
  <TextEdit Name="EModeLabel5" />
  <TextEdit Name="EModeEmployee5" />
  <GraspButton Name="EModeBtn5" Text="双击五级人员" />
  <VPanel Name="FlowType2" />
  <XWGrid Name="GridFlow">
    <TextColumn Name="__卍GridFlow卍textColumn1" />
    <TextColumn Name="__卍GridFlow卍textColumn2" />
  </XWGrid>
  <RadioButtonList Name="RadAuditType" />
  <GraspButton Name="Help" Text="帮助点击" />
  <GraspButton Name="Ok" Text="确定按钮 点击" />
</Form>
