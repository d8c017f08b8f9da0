<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="过滤器" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
