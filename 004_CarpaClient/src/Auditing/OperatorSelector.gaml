<Form>
  <HiddenField Name="singleSelect" />
  <HiddenField Name="typeid" />
  <HiddenField Name="fullname" />
  <HiddenField Name="special" />
  <HiddenField Name="auditor" />
  <HiddenField Name="otherLevelAuditorID" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__占grid占multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="点击确定时保存所选操作员" />
</Form>
