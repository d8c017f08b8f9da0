<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <ReportAction Name="AssetWorkingCondition" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="新增" />
  <Button Name="btnEdit" Text="修改信息" />
  <Button Name="btnDelete" Text="删除信息" />
</Form>
