<Form>
  <HiddenField Name="result" />
  <TextEdit Name="NewValue" />
  <Button Name="__button1" Text="单据字段添加和编辑事件" />
</Form>
