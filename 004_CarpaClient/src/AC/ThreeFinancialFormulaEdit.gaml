<Form>
  <HiddenField Name="hdDefaultTextFormula" />
  <HiddenField Name="hdDefaultValueFormula" />
  <HiddenField Name="hdPageIsPar" />
  <HiddenField Name="hdDefaultIsPar" />
  <CheckBox Name="ckIsSumColumn" Text="是否合计项" />
  <XWSelectorEdit Name="SType" />
  <VPanel Name="VPSumColumn" />
  <XWGrid Name="itemgrid" />
  <VPanel Name="VPColumn" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="科目查询" />
  <TreeView Name="tree" />
  <XWGrid Name="grid">
    <Column DataField="fdcname" />
    <Column DataField="cidfullname" />
  </XWGrid>
  <CheckBox Name="btnIsEditAll" />
  <MemoEdit Name="txtFormula" />
  <HiddenField Name="hdValueFormula" />
  <Button Name="btnAdd" Text="运算符号" />
  <Button Name="btnSubtract" Text="运算符号" />
  <Button Name="btnClear" Text="清空公式信息" />
  <Button Name="btnDefault" Text="doDefaultFormula" />
  <Button Name="btnDeleted" Text="doDeletedFormula" />
  <Button Name="btnSave" Text="保存公式" />
  <HPanel Name="hpAccountClassifiable" />
  <Image Name="__image1" />
</Form>
