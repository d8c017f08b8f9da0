<Form>
  <XWGrid Name="grid" />
  <HPanel Name="goodsnumber" />
  <Button Name="querycondition" Text="查询" />
  <Button Name="btnDisplayZero" Text="显示/不显示零库存" />
  <CloseButton Name="btnClose" />
</Form>
