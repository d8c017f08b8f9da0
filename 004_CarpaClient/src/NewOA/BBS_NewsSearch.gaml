<Form>
  <CheckBox Name="searchtitle" />
  <CheckBox Name="searchcontent" />
  <CheckBox Name="searchauthor" />
  <DropDownEdit Name="datarange" />
  <Button Name="__button1" Text="Accepts the search only when at least one of title" />
</Form>
