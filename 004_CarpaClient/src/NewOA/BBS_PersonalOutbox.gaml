<Form>
  <XWGrid Name="grid">
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doBatchDel" />
  <Button Name="__button2" Text="doAddMail" />
</Form>
