<Form>
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="enddate" DataField="enddate" />
  <HiddenField Name="serialdate" />
  <HPanel Name="HPanel" />
  <TextLabel Name="strhint" />
  <XWGrid Name="grid" />
  <Button Name="shownozero" Text="显示零和负库存" />
  <Button Name="showzero" Text="不显示零和负库存" />
  <Button Name="__button1" Text="排序" />
  <Button Name="__button2" Text="筛选" />
  <Button Name="__button3" Text="从明细清单上进入详细进出明细" />
  <Button Name="__button4" Text="单仓库查询" />
  <Button Name="__button5" Text="库存分布" />
  <Button Name="__button6" Text="doPcMx" />
  <Button Name="__button7" Text="doPtypeQuery" />
  <Button Name="__button8" Text="从明细清单上进入序列商品进出明细" />
</Form>
