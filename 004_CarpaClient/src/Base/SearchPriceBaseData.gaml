<Form>
  <TextEdit Name="priceusercode" DataField="priceusercode" />
  <TextEdit Name="pricefullname" DataField="pricefullname" />
  <TextEdit Name="explain" DataField="explain" />
  <TextEdit Name="comment" DataField="comment" />
  <XWSelectorEdit Name="Cy" />
  <XWSelectorEdit Name="Subsite" />
  <DropDownEdit Name="State" />
  <Button Name="__button1" Text="点击查询" />
  <XWGrid Name="grid" />
  <Button Name="btnConfirm" Text="确定" />
</Form>
