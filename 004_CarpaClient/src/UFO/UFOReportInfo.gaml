<Form>
  <TextEdit Name="name" />
  <TextEdit Name="createetype" />
  <DropDownEdit Name="drpIsShare" />
  <TextEdit Name="model" />
  <Button Name="__button1" Text="保存按扭事件" />
</Form>
