<Form>
  <XWSelectorEdit Name="Branch" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="查询" />
  <Label Name="balance" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="单据查看" />
</Form>
