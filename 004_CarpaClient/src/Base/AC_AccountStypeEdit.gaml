<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="检索科目" />
  <XWGrid Name="grid" />
  <Button Name="btnOk" Text="保存" />
</Form>
