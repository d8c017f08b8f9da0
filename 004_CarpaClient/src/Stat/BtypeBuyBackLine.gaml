<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="taxtotal" />
    <Column DataField="inmoney" />
    <Column DataField="backmoney" />
  </XWGrid>
  <Button Name="__button1" Text="往来单位往来汇总表双击数据行时 弹出对应商品对应往来单位的往来明细表" />
</Form>
