<Form>
  <HiddenField Name="SjbhlSql" />
  <RadioButtonList Name="rdb_SjhblExpress" />
  <Button Name="__button1" Text="doSave" />
</Form>
